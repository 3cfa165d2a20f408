/*
 * Fills one world-ranking row from GlobalVars.Gworld_rank_List: the rank number, nickname and
 * score labels, plus a thumbnail that is either downloaded or replaced by a bundled placeholder.
 * The download calls LoadImage with the row index it was started for. Taps go by reflection to the
 * owner's Rank_On_Accept if the owner has one, and are ignored otherwise.
 */
using UnityEngine;

public class Rank_Contents : GeneralContents {
	public GameObject Rank_Prefeb;

	private MonoBehaviour m_Listener;
	private int m_GridIndex;
	
	public override void Initialize (MonoBehaviour listener, int gridIndex, params object[] parms)
	{
		m_Listener = listener;
		m_GridIndex = gridIndex;

		if (parms.Length > 0) {
			
			// The zero-based index is shown one higher, so entry 0 reads "1".
			Rank_Prefeb.transform.FindChild ("Label1").GetComponent<UILabel> ().text = ((int)parms [0] + 1).ToString ();
			
			Rank_Prefeb.transform.FindChild ("Label2").GetComponent<UILabel> ().text =	 GlobalVars.Gworld_rank_List [(int)parms [0]].p_nick;
			
			Rank_Prefeb.transform.FindChild ("Label3").GetComponent<UILabel> ().text =	 GlobalVars.Gworld_rank_List [(int)parms [0]].p_score;
			
			string imageName = GlobalVars.Gworld_rank_List [(int)parms [0]].p_image_small;
			
			// The old texture is cleared so that a previous picture does not linger during the
			// download.
			Rank_Prefeb.transform.FindChild ("Image_Texture").GetComponent<UITexture> ().mainTexture = null;

			// A null or empty image name takes the placeholder path.
			if (imageName != string.Empty && imageName != null) {
				StartCoroutine (GameMgr.instance.Load_GetTexture(GlobalVars.Gweburl_upload_url + imageName, m_GridIndex, LoadImage));
				
			}
			else {
				Rank_Prefeb.transform.FindChild ("Image_Texture").GetComponent<UITexture> ().mainTexture = Resources.Load("Noimage/world_pic1", typeof(Texture2D)) as Texture;
				
			}
		}
	}

	public void LoadImage (Texture2D texture, int index_num)
	{
		// A texture that arrives for a different row index, for example after Initialize has run
		// again, is discarded.
		if (texture != null && index_num == m_GridIndex) {
			Rank_Prefeb.transform.FindChild ("Image_Texture").GetComponent<UITexture> ().mainTexture = texture;
			
		}
	}

	public void PressButton_Accept()
	{
		System.Type listenerType = m_Listener.GetType();
		System.Reflection.MethodInfo method = listenerType.GetMethod (
			"Rank_On_Accept", 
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
