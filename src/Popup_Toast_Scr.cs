/*
 * Handles the buttons of a toast popup according to GlobalVars.Gtoast_num: case 1 reopens nickname
 * entry as popup 10, and case 2 spends a gold medal on a random draw. Either button then removes
 * the back-key entry, resets Gtoast_num and destroys the popup.
 */
using UnityEngine;

public class Popup_Toast_Scr : MonoBehaviour {
	public GameObject PopupPrefeb;
	public UILabel nickname;
	private int rand_ad_value;
	private System.Random Rand_Num = new System.Random();
	public void Yes_OnClick()
	{
		switch (GlobalVars.Gtoast_num)
		{
			case 0://none
				break;
			case 1://닉네임 길이 초과
				GlobalVars.Gpopup_num = 10;
				GameMgr.instance.Popup3(true , true ,true ,true, false ,"닉네임 입력" , string.Empty);
				break;
			case 2: // 금메달 사용
				GameMgr.instance.gamesave_information();
				// When Hack_Prevent_Medal_Chk returns true, Hack_Prevent_Medal_Init runs before
				// the medal count is checked.
				if (GameMgr.instance.Hack_Prevent_Medal_Chk())
				{
					GameMgr.instance.Hack_Prevent_Medal_Init ();
				}
				if(GlobalVars.Guser_gold_medal >= 1)
				{
					// Next(0, 3) yields 0, 1 or 2 with equal chance: 2 spends a medal and shows a
					// rewarded ad, 1 keeps the medal, and 0 spends it and shows only a toast.
					rand_ad_value = Rand_Num.Next(0 , 3);
					if(rand_ad_value == 2)
					{
						GlobalVars.Guser_gold_medal--;
						if (GlobalVars.Guser_gold_medal <= 0)
						{
							GlobalVars.Guser_gold_medal = 0;
						}
						PlayerPrefs.SetInt("User_Gold_Medal" , GlobalVars.Guser_gold_medal);
						// After each decrement the count is saved and Hack_Prevent_Medal_Make is
						// called before the labels refresh.
						GameMgr.instance.Hack_Prevent_Medal_Make ();
						GameMain_Scr.instance.Game_Info_Label_Load1();
						GameMain_Scr.instance.ShowToast_Text("성공!!");
						GameMain_Scr.instance.ShowRewardedAd();
					}
					else if(rand_ad_value == 1)
					{
						GameMain_Scr.instance.ShowToast_Text("한번 더!!");
					}
					else if(rand_ad_value == 0)
					{
						GlobalVars.Guser_gold_medal--;
						if (GlobalVars.Guser_gold_medal <= 0)
						{
							GlobalVars.Guser_gold_medal = 0;
						}
						PlayerPrefs.SetInt("User_Gold_Medal" , GlobalVars.Guser_gold_medal);
						GameMgr.instance.Hack_Prevent_Medal_Make ();
						GameMain_Scr.instance.Game_Info_Label_Load1();
						GameMain_Scr.instance.ShowToast_Text("꽝!! 다음 기회에...");
					}
				}
				else
				{
					GameMain_Scr.instance.ShowToast_Text("금메달 1개가 필요합니다.");
				}
				break;
			default:
				break;
		}
		
		GameMgr.instance.System_Backkey_delete();
		GlobalVars.Gtoast_num = 0;
		Destroy(PopupPrefeb);
	}
	
	public void No_OnClick()
	{
		GameMgr.instance.System_Backkey_delete();
		GlobalVars.Gtoast_num = 0;
		Destroy(PopupPrefeb);
	}
}
