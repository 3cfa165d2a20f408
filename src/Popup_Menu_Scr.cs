/*
 * Handles a menu popup's buttons, each choosing its action from GlobalVars.Gmenu_num, which is set
 * before the popup opens. In menu 1 the first button pays out a bronze medal prize once and then
 * greys itself out. In menu 2 the first two buttons start rewarded ads after setting
 * GameMain_Scr.instance.unity_ads_cmd to 1 or 2. Closing removes the back-key entry, resets
 * Gmenu_num to 0 and destroys the popup.
 */
using UnityEngine;

public class Popup_Menu_Scr : MonoBehaviour {
	public GameObject PopupPrefeb;
	// Menu button1
	public void Btn1_OnClick()
	{
		switch (GlobalVars.Gmenu_num)
		{
			case 0://none
				break;
			case 1:
				// The prize is paid only when it is nonzero and equals both twice
				// hack_prevent_prize_value5 and four times hack_prevent_prize_value25; for
				// example, 10 needs 5 and 2.5. All three values are then zeroed, so a repeat press
				// fails the first check.
				if(GameMain_Scr.instance.game_prize_value != 0)
				if(GameMain_Scr.instance.game_prize_value == GameMain_Scr.instance.hack_prevent_prize_value5 * 2f)
				if(GameMain_Scr.instance.game_prize_value == GameMain_Scr.instance.hack_prevent_prize_value25 * 4f)
				{
					GameMain_Scr.instance.User_Bronze_Medal_Reward();
					GameMain_Scr.instance.Nmart_Sound_On(4);
					GameMain_Scr.instance.ShowToast_Text("동메달 " + GameMain_Scr.instance.game_prize_value + "개을 얻었습니다.");					
					GameMain_Scr.instance.game_prize_value = 0;
					GameMain_Scr.instance.hack_prevent_prize_value5 = 0;
					GameMain_Scr.instance.hack_prevent_prize_value25 = 0;
					// Disabling the collider stops further clicks on the finished button.
					PopupPrefeb.transform.FindChild("Contents").transform.FindChild("menu_btn1").GetComponent<BoxCollider2D>().enabled = false;
					PopupPrefeb.transform.FindChild("Contents").transform.FindChild("menu_btn1").transform.FindChild("label").GetComponent<UILabel>().text = "완료";
					PopupPrefeb.transform.FindChild("Contents").transform.FindChild("menu_btn1").transform.FindChild("label").GetComponent<UILabel>().color = new Color32(136 , 134 ,136 ,255);
				}
				break;
			case 2:
			    // Call the Rewarded video
				GameMain_Scr.instance.unity_ads_cmd = 1;
    			GameMain_Scr.instance.ShowRewardedAd();
				break;
			default:
				break;
		}
	}
	// Menu button2
	public void Btn2_OnClick()
	{
		switch (GlobalVars.Gmenu_num)
		{
			case 0://none
				break;
			case 2:
			    // Call the Rewarded video
				GameMain_Scr.instance.unity_ads_cmd = 2;
    			GameMain_Scr.instance.ShowRewarded_Game();
				break;
			default:
				break;
		}
	}
	// Menu button3
	public void Btn3_OnClick()
	{
		switch (GlobalVars.Gmenu_num)
		{
			case 0://none
				break;
			default:
				break;
		}
	}
	// Menu close
	public void Close_OnClick()
	{
		// close return
		switch (GlobalVars.Gmenu_num)
		{
			case 0://none
				break;
			case 1://return title scene
				GameMain_Scr.instance.Interstitial_Display();
				GameMain_Scr.instance.Banner_Show();
				break;
			default:
				break;
		}

		GameMgr.instance.System_Backkey_delete();
		// init variable
		GlobalVars.Gmenu_num = 0;
		Destroy(PopupPrefeb);
	}
}
