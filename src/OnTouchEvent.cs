/*
 * Mirrors the UI press state into GamePlay_Scr.instance.TouchChk while held.
 */
using UnityEngine;

public class OnTouchEvent : MonoBehaviour {
	// UIButton over
	void OnPress( bool state)
	{
		GamePlay_Scr.instance.TouchChk = state;
	}
}
