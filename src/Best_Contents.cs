/*
 * Fills one leaderboard row from GlobalVars.Gworld_best_List and passes taps on it to its owner.
 * Initialize receives the owning manager, the row index and a parameter array whose first element
 * is the list index. It writes the rank, nickname, score and date labels, then either starts a
 * thumbnail download or shows a bundled placeholder. The download reports back through LoadImage,
 * and a tap reaches the owner's Best_On_Accept by reflection with the stored row index.
 */
using UnityEngine;

public class Best_Contents : GeneralContents {
	public GameObject Best_Prefeb;

	private MonoBehaviour m_Listener;
	private int m_GridIndex;
	
	public override void Initialize (MonoBehaviour listener, int gridIndex, params object[] parms)
	{
		m_Listener = listener;
		// m_GridIndex is used for the tap callback and also to match thumbnails that arrive later.
		m_GridIndex = gridIndex;

		if (parms.Length > 0) {
			Best_Prefeb.transform.FindChild ("Label1").GetComponent <UILabel>().text = string.Empty;
			Best_Prefeb.transform.FindChild ("Label2").GetComponent <UILabel>().text = string.Empty;
			Best_Prefeb.transform.FindChild ("Label3").GetComponent <UILabel>().text = string.Empty;
			Best_Prefeb.transform.FindChild ("Label4").GetComponent <UILabel>().text = string.Empty;
			
			
			// The list index is zero-based, so index 0 is shown as rank 1, followed by a fixed
			// suffix.
			Best_Prefeb.transform.FindChild ("Label1").GetComponent<UILabel> ().text = (((int)parms [0]) + 1).ToString () + "위";
			
			Best_Prefeb.transform.FindChild ("Label2").GetComponent<UILabel> ().text =	 GlobalVars.Gworld_best_List [(int)parms [0]].p_nick;
			
			Best_Prefeb.transform.FindChild ("Label3").GetComponent<UILabel> ().text =	 GlobalVars.Gworld_best_List [(int)parms [0]].p_score;
			
			Best_Prefeb.transform.FindChild ("Label4").GetComponent<UILabel> ().text =	 GlobalVars.Gworld_best_List [(int)parms [0]].p_update_date;

			string imageName = GlobalVars.Gworld_best_List [(int)parms [0]].p_image_small;


			// Clearing the texture first keeps a previous picture from staying visible while the
			// new download runs.
			Best_Prefeb.transform.FindChild ("Picture_btn").FindChild("Image_Texture").GetComponent<UITexture> ().mainTexture = null;

			if (imageName != string.Empty && imageName != null) {
				StartCoroutine (GameMgr.instance.Load_GetTexture(GlobalVars.Gweburl_upload_url + imageName, m_GridIndex, LoadImage));
				
			}
			else {
				Best_Prefeb.transform.FindChild ("Picture_btn").FindChild("Image_Texture").GetComponent<UITexture> ().mainTexture = Resources.Load("Noimage/world_pic3", typeof(Texture2D)) as Texture;
				
			}
		}
		
	}

	public void LoadImage (Texture2D texture, int index_num)
	{
		// The index check drops a texture whose download was started for a different row index,
		// for example after Initialize has run again for another entry.
		if (texture != null && index_num == m_GridIndex) {
			Best_Prefeb.transform.FindChild ("Picture_btn").FindChild("Image_Texture").GetComponent<UITexture> ().mainTexture = texture;
			
		}
	}

	public void PressButton_Accept()
	{
		// The owner's handler is looked up by name at tap time; NonPublic is included because the
		// manager declares it private.
		System.Type listenerType = m_Listener.GetType();
		System.Reflection.MethodInfo method = listenerType.GetMethod (
			"Best_On_Accept", 
			System.Reflection.BindingFlags.Public 
			| System.Reflection.BindingFlags.NonPublic 
			| System.Reflection.BindingFlags.Instance 
			| System.Reflection.BindingFlags.Static);

		if (method == null) {
			return;
		}
		try {
			// Only these three exception types are logged and swallowed.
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
