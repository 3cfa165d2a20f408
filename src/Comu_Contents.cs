/*
 * Row view for the community list. It stores the owner and row index, switches off its button
 * while being dragged, and reports taps to the owner's ComuList_On_Accept by reflection.
 */
using UnityEngine;

public class Comu_Contents : GeneralContents {
	public GameObject Comu_Prefeb;
	
	private MonoBehaviour m_Listener;
	private int m_GridIndex;

	public override void Initialize (MonoBehaviour listener, int gridIndex, params object[] parms)
	{
		m_Listener = listener;
		m_GridIndex = gridIndex;
		
		if (parms.Length > 0) {
			
		}
	}

	void OnDrag(Vector2 delta)
	{
		// The button is disabled during a drag and enabled again on release, so it does not
		// respond while the list is being dragged.
		Comu_Prefeb.GetComponent <UIButton>().enabled = false;	
	}
	
	void OnPress(bool isDown)
	{
		if (!isDown)
			Comu_Prefeb.GetComponent <UIButton>().enabled = true;
	}


	public void PressButton_Accept()
	{
		System.Type listenerType = m_Listener.GetType();
		// The name must match the private handler in Comu_Manager, which is why NonPublic is among
		// the flags.
		System.Reflection.MethodInfo method = listenerType.GetMethod (
			"ComuList_On_Accept", 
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
