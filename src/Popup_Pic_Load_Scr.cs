/*
 * Shows a picture in a popup and closes it. Popup_LoadImage puts the given texture on the
 * Picture_Texture widget under Contents_View/UIGrid and resizes the widget to the texture's pixel
 * size. The singleton getter finds or creates the component so callers can reach it through
 * instance.
 */
using UnityEngine;
public class Popup_Pic_Load_Scr : MonoBehaviour {
	private static Popup_Pic_Load_Scr s_Instance = null;
	
	public static Popup_Pic_Load_Scr instance {
		get {
			if( s_Instance == null ) {
				s_Instance = FindObjectOfType( typeof(Popup_Pic_Load_Scr) ) as Popup_Pic_Load_Scr;
			}
		
			if( s_Instance == null ) {
				GameObject container = new GameObject( "Popup_Pic_Load_Scr" );
				s_Instance = container.AddComponent( typeof(Popup_Pic_Load_Scr) ) as Popup_Pic_Load_Scr;
			}

			return s_Instance;
		}
	}

	void OnApplicationQuit() {
		s_Instance = null;
	}
	public GameObject popup_prefeb;
	//Picture set 
	public void Popup_LoadImage(Texture2D texture)
	{
		// A null texture leaves the previous picture in place.
		if (texture != null)
		{
	    	popup_prefeb.transform.FindChild("Contents_View").transform.FindChild("UIGrid").transform.FindChild("Picture_Texture").GetComponent<UITexture> ().mainTexture = texture;
			popup_prefeb.transform.FindChild("Contents_View").transform.FindChild("UIGrid").transform.FindChild("Picture_Texture").GetComponent<UITexture> ().MakePixelPerfect();
	   }
	}
	//close button
	public void Close_OnClick()
	{
		GameMgr.instance.System_Backkey_delete();
		Destroy(popup_prefeb);
	}
}
