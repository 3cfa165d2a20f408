/*
 * Labels one of the fixed menu rows and sends a tap on it to the owner's Center_On_Accept by
 * reflection, passing the row index.
 */
using UnityEngine;

public class Center_Contents : GeneralContents {
	public GameObject Center_Prefeb;

	private MonoBehaviour m_Listener;
	private int m_GridIndex;
	
	public override void Initialize (MonoBehaviour listener, int gridIndex, params object[] parms)
	{
		m_Listener = listener;
		m_GridIndex = gridIndex;

		if (parms.Length > 0) {
		// Values 0 to 3 each pick a fixed title; any other value leaves the label's current text
		// as it is.
		if((int)parms [0] == 0)
		{
			Center_Prefeb.transform.FindChild ("Label1").GetComponent <UILabel>().text = "전체랭킹";
		}
		else if((int)parms [0] == 1)
		{
			Center_Prefeb.transform.FindChild ("Label1").GetComponent <UILabel>().text = "명예의 전당";
		}
		else if((int)parms [0] == 2)
		{
			Center_Prefeb.transform.FindChild ("Label1").GetComponent <UILabel>().text = "커뮤니티";	
		}
		else if((int)parms [0] == 3)
		{
			Center_Prefeb.transform.FindChild ("Label1").GetComponent <UILabel>().text = "도움말";		
		}
		}

	}
	
	public void PressButton_Accept()
	{
		// The handler name must match the method in Center_Manager, which is private, so NonPublic
		// is in the flags.
		System.Type listenerType = m_Listener.GetType();
		System.Reflection.MethodInfo method = listenerType.GetMethod (
			"Center_On_Accept", 
			System.Reflection.BindingFlags.Public 
			| System.Reflection.BindingFlags.NonPublic 
			| System.Reflection.BindingFlags.Instance 
			| System.Reflection.BindingFlags.Static);
		
		if (method == null) {
			return;
		}
		try {
			// The stored grid index is the only argument, so the row with index 0 triggers the
			// first menu action.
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
