/*
 * Shows one hall-of-fame row in one of two modes, chosen by
 * GameHttpResult_Scr.instance.http_fame_null_chk. When that flag is set, the row shows a
 * placeholder for the current month and its button is disabled. Otherwise it shows the year, the
 * month and the first-place entry from GlobalVars.Gworld_fame_List at the index in the parameter
 * array. Taps reach the owner's Fame_On_Accept by reflection.
 */
using UnityEngine;

public class Fame_Contents : GeneralContents {
	public GameObject Fame_Prefeb;

	private MonoBehaviour m_Listener;
	private int m_GridIndex;
	
	public override void Initialize (MonoBehaviour listener, int gridIndex, params object[] parms)
	{
		m_Listener = listener;
		m_GridIndex = gridIndex;
		int cnt = 0;

		if (parms.Length > 0) {
			// Placeholder mode ignores the parameter value and builds both labels from the system
			// clock.
			if(GameHttpResult_Scr.instance.http_fame_null_chk)
			{
				// cnt is the current month number; March gives 3.
				cnt = int.Parse(System.DateTime.Now.ToString("MM"));

				Fame_Prefeb.transform.FindChild ("Label1").GetComponent <UILabel>().text = string.Empty;
				Fame_Prefeb.transform.FindChild ("Label2").GetComponent <UILabel>().text = string.Empty;
				Fame_Prefeb.transform.FindChild ("Label3").gameObject.SetActive(false);
				
				Fame_Prefeb.transform.FindChild ("Label1").GetComponent<UILabel> ().text = System.DateTime.Now.ToString("yyyy") +　"년 "+　cnt.ToString()　+　"월 Top5";

				Fame_Prefeb.transform.FindChild ("Label2").GetComponent<UILabel> ().text = cnt.ToString()　+　"월이 지나면 순위를 확인할 수 있습니다.";

				// The button is switched off here, and OnPress enables it again only outside
				// placeholder mode, so the placeholder row cannot be tapped.
				Fame_Prefeb.GetComponent <UIButton>().enabled = false;
				
			}
			else
			{
				Fame_Prefeb.transform.FindChild ("Label1").GetComponent <UILabel>().text = string.Empty;
				Fame_Prefeb.transform.FindChild ("Label2").GetComponent <UILabel>().text = string.Empty;
				// Label3 is hidden first, so a view initialized for row 0 and later for another
				// row does not keep it visible.
				Fame_Prefeb.transform.FindChild ("Label3").gameObject.SetActive(false);
				
				Fame_Prefeb.transform.FindChild ("Label1").GetComponent<UILabel> ().text = GlobalVars.Gworld_fame_List [(int)parms [0]].p_year+　"년 "+	GlobalVars.Gworld_fame_List [(int)parms [0]].p_month　+　"월 Top5";
				
				Fame_Prefeb.transform.FindChild ("Label2").GetComponent<UILabel> ().text =	"1위 " +	GlobalVars.Gworld_fame_List [(int)parms [0]].p_first_nick +	"님 "+	GlobalVars.Gworld_fame_List [(int)parms [0]].p_first_score	+	"점";

				// Only the first entry, index 0, gets the extra Label3 marker.
				if((int)parms [0] == 0)
				{
					Fame_Prefeb.transform.FindChild ("Label3").gameObject.SetActive(true);
				}
				
			}
			
		}

	}

	void OnDrag(Vector2 delta)
	{
		Fame_Prefeb.GetComponent <UIButton>().enabled = false;	
	}
	
	void OnPress(bool isDown)
	{
		// Releasing restores the button that OnDrag disabled, except in placeholder mode.
		if (!isDown)
		if(!GameHttpResult_Scr.instance.http_fame_null_chk)
			Fame_Prefeb.GetComponent <UIButton>().enabled = true;
	}

	public void PressButton_Accept()
	{
		System.Type listenerType = m_Listener.GetType();
		System.Reflection.MethodInfo method = listenerType.GetMethod (
			"Fame_On_Accept", 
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
