/*
 * Offers three profile picture actions and a close button, each of which runs only after a closing
 * animation. A click records its choice in MoveEnd_Cmd, slides Contents to vMovePos and fades the
 * background over 0.15 seconds. When the tween finishes it calls MoveEnd, which removes the
 * back-key entry, destroys the popup and then calls the matching GameMain_Scr profile method. The
 * three actions are refused with a toast while GameHttpResult_Scr.instance.p_device_id is empty;
 * closing is not.
 */
using UnityEngine;
public class Popup_Pic_Choice_Scr : MonoBehaviour {	
	private static Popup_Pic_Choice_Scr s_Instance = null;
	
	/// <summary>
	/// Returns the cached instance, else the first one found in the scene, else a fresh component
	/// on a new GameObject created for it.
	/// </summary>
	public static Popup_Pic_Choice_Scr instance {
		get {
			if( s_Instance == null ) {
				s_Instance = FindObjectOfType( typeof(Popup_Pic_Choice_Scr) ) as Popup_Pic_Choice_Scr;
			}
		
			if( s_Instance == null ) {
				GameObject container = new GameObject( "Popup_Pic_Choice_Scr" );
				s_Instance = container.AddComponent( typeof(Popup_Pic_Choice_Scr) ) as Popup_Pic_Choice_Scr;
			}

			return s_Instance;
		}
	}

	void OnApplicationQuit() {
		s_Instance = null;
	}
	public GameObject 	PopupPrefeb;
	public Vector3 		vOriginPos = new Vector3(0, 0, 0);
	public Vector3 		vMovePos = new Vector3(0, -700, 0);
	/// <summary>
	/// Holds the choice that MoveEnd reads: 1 choose, 2 delete, 3 show, 4 close; 0 does nothing.
	/// </summary>
	private int 		MoveEnd_Cmd;
		
	public void OnClick1()
	{
		if (GameHttpResult_Scr.instance.p_device_id.Equals(string.Empty))
		{	
			GameMgr.instance.Toast1(true , false ,false ,false ,"로그인 되지 않았습니다.");
		}
		else
		{
			// MoveEnd_Cmd must be set before the tween starts, because MoveEnd reads it only when
			// the slide finishes.
			MoveEnd_Cmd = 1;
			TweenPosition.Begin(PopupPrefeb.transform.FindChild("Contents").gameObject , 0.15f , vMovePos).onFinished.Add(new EventDelegate(this, "MoveEnd"));
			// Disabling the background button keeps it from being clicked again during the 0.15
			// second fade.
			PopupPrefeb.transform.FindChild("BackGround").GetComponent<UIButton>().enabled = false;
			TweenColor.Begin(PopupPrefeb.transform.FindChild("BackGround").gameObject , 0.15f , new Color(1.0f , 1.0f ,1.0f ,0.0f));
		}
	}

	public void OnClick2()
	{
		if (GameHttpResult_Scr.instance.p_device_id.Equals(string.Empty))
		{	
			GameMgr.instance.Toast1(true , false ,false ,false ,"로그인 되지 않았습니다.");
		}
		else
		{
			MoveEnd_Cmd = 2;
			TweenPosition.Begin(PopupPrefeb.transform.FindChild("Contents").gameObject , 0.15f , vMovePos).onFinished.Add(new EventDelegate(this, "MoveEnd"));
			PopupPrefeb.transform.FindChild("BackGround").GetComponent<UIButton>().enabled = false;
			TweenColor.Begin(PopupPrefeb.transform.FindChild("BackGround").gameObject , 0.15f , new Color(1.0f , 1.0f ,1.0f ,0.0f));
		}
	}

	public void OnClick3()
	{
		if (GameHttpResult_Scr.instance.p_device_id.Equals(string.Empty))
		{	
			GameMgr.instance.Toast1(true , false ,false ,false ,"로그인 되지 않았습니다.");
		}
		else
		{
			MoveEnd_Cmd = 3;
			TweenPosition.Begin(PopupPrefeb.transform.FindChild("Contents").gameObject , 0.15f , vMovePos).onFinished.Add(new EventDelegate(this, "MoveEnd"));
			PopupPrefeb.transform.FindChild("BackGround").GetComponent<UIButton>().enabled = false;
			TweenColor.Begin(PopupPrefeb.transform.FindChild("BackGround").gameObject , 0.15f , new Color(1.0f , 1.0f ,1.0f ,0.0f));
		}
	}
	// Scene Close
	public void Close_OnClick()
	{
		MoveEnd_Cmd = 4;
		//  Scene Close Tween Active //
		TweenPosition.Begin(PopupPrefeb.transform.FindChild("Contents").gameObject , 0.15f , vMovePos).onFinished.Add(new EventDelegate(this, "MoveEnd"));
		PopupPrefeb.transform.FindChild("BackGround").GetComponent<UIButton>().enabled = false;
		TweenColor.Begin(PopupPrefeb.transform.FindChild("BackGround").gameObject , 0.15f , new Color(1.0f , 1.0f ,1.0f ,0.0f));
	}

	// Tween Move End //
	public void MoveEnd()
	{
		switch(MoveEnd_Cmd)
		{
			case 0://none
				break;
			case 1://프로필 선택
				// Destroy takes effect at the end of the frame, so the popup still exists while
				// Profile_Picture_Choice runs.
				GameMgr.instance.System_Backkey_delete();
				Destroy(PopupPrefeb);
				GameMain_Scr.instance.Profile_Picture_Choice();
				break;
			case 2://프로필 삭제
				GameMgr.instance.System_Backkey_delete();
				Destroy(PopupPrefeb);
				GameMain_Scr.instance.Profile_Picture_Del();
				break;
			case 3://프로필 보기
				GameMgr.instance.System_Backkey_delete();
				Destroy(PopupPrefeb);
				GameMain_Scr.instance.Profile_Picture_Show();
				break;
			case 4://Close
				GameMgr.instance.System_Backkey_delete();
				Destroy(PopupPrefeb);
				break;
			// Any other value just closes the popup, as case 4 does.
			default:
				GameMgr.instance.System_Backkey_delete();
				Destroy(PopupPrefeb);
				break;
		}
		
	}
}
