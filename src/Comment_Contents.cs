/*
 * Row view for the single comment list entry. Initialize only records the owner and row index and
 * does not use the parameter array. A tap calls the owner's Comment_On_Accept by reflection with
 * that index.
 */
using UnityEngine;

public class Comment_Contents : GeneralContents {
	public GameObject Comment_Prefeb;

	private MonoBehaviour m_Listener;
	private int m_GridIndex;

	public override void Initialize (MonoBehaviour listener, int gridIndex, params object[] parms)
	{
		m_Listener = listener;
		m_GridIndex = gridIndex;

		if (parms.Length > 0) {

		}

	}

	public void PressButton_Accept()
	{
		// If the owner has no method of that name, the tap is silently ignored.
		System.Type listenerType = m_Listener.GetType();
		System.Reflection.MethodInfo method = listenerType.GetMethod (
			"Comment_On_Accept", 
			System.Reflection.BindingFlags.Public 
			| System.Reflection.BindingFlags.NonPublic 
			| System.Reflection.BindingFlags.Instance 
			| System.Reflection.BindingFlags.Static);

		if (method == null) {
			return;
		}
		try {
			method.Invoke (m_Listener, new object[]{m_GridIndex});
		} catch (System.Reflection.TargetException ) {
			Debug.Log ("TargetException");
		} catch (System.ArgumentException) {
			Debug.Log ("ArgumentException");
		} catch (System.Reflection.TargetParameterCountException) {
			Debug.Log ("TargetParameterCountException");
		} 
	}


}
