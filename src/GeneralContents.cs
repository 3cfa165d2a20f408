/*
 * Base component with an empty virtual Initialize for subclasses to override.
 */
using UnityEngine;

public class GeneralContents : MonoBehaviour {

	virtual public void Initialize( MonoBehaviour listener, int gridIndex, params object[] parms ) {}
}
