/*
 * Shows the title of one GlobalVars.Gworld_adv_List entry, chosen by the index in the parameter
 * array. It reports taps to the owner's Help_On_Accept by reflection with the row index. Its
 * button is disabled during a drag and enabled again on release.
 */
using UnityEngine;

public class Help_Contents : GeneralContents {
	public GameObject Help_Prefeb;

	private MonoBehaviour m_Listener;
	private int m_GridIndex;
	
	public override void Initialize (MonoBehaviour listener, int gridIndex, params object[] parms)
	{
		m_Listener = listener;
		m_GridIndex = gridIndex;

		if (parms.Length > 0) {
			Help_Prefeb.transform.FindChild ("Label1").GetComponent <UILabel>().text = string.Empty;
			// The parameter value is used directly as the list index, so it must be within
			// Gworld_adv_List.
			Help_Prefeb.transform.FindChild ("Label1").GetComponent <UILabel>().text =	 GlobalVars.Gworld_adv_List [(int)parms [0]].p_title;
		}
		
	}

	void OnDrag(Vector2 delta)
	{
		Help_Prefeb.GetComponent <UIButton>().enabled = false;	
	}
	
	void OnPress(bool isDown)
	{
		if (!isDown)
			Help_Prefeb.GetComponent <UIButton>().enabled = true;
	}


	public void PressButton_Accept()
	{
		System.Type listenerType = m_Listener.GetType();
		// Help_On_Accept is private in Help_Manager, so NonPublic is needed for the lookup to find
		// it.
		System.Reflection.MethodInfo method = listenerType.GetMethod (
			"Help_On_Accept", 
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
