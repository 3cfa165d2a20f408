/*
 * Runs the yes and no buttons of a shared confirm popup, choosing the action from
 * GlobalVars.Gpopup_num, which is set before the popup opens. Whatever case ran, both buttons then
 * remove the back-key entry, reset Gpopup_num to 0 and destroy the popup.
 */
using UnityEngine;

public class Popup_Scr : MonoBehaviour {
	public GameObject PopupPrefeb;
	public UILabel nickname;
	public void Yes_OnClick()
	{
		switch (GlobalVars.Gpopup_num)
		{
			case 0://none
				break;
			case 1://Application Quit
				System.Diagnostics.Process.GetCurrentProcess().Kill();
				Application.Quit();
				break;
			case 6://메뉴 넘기기
				break;
			case 7://게임 초기화
				// Resets the saved scores: the best score and registration flag go to 0, and the
				// score list is emptied and saved before the labels reload.
				GameMgr.instance.gamesave_information();
				PlayerPrefs.SetInt("User_Reg_Score_Chk" , 0);
				PlayerPrefs.SetInt("User_Best_Score" , 0);
				GlobalVars.Guser_score_List.Clear();
				GameMgr.instance.SaveData("User_Score_List" , GlobalVars.Guser_score_List);
				GameMgr.instance.gamesave_information();
				GameMain_Scr.instance.Game_Info_Label_Load1();
				break;
			case 10://세계 랭킹 닉네임 등록
				// 닉네임 길이 제한 //
				if(nickname.text.Length < 2 || nickname.text.Length > 8)
				{
					GlobalVars.Gtoast_num = 1;
					GameMgr.instance.Toast1(true , true ,false ,false ,"닉네임을 2~8자 사이로 입력해 주세요.");
				} 
				else
				{
					GameHttpResult_Scr.instance.Rank_Center_Register_Http(nickname.text);
				}
				break;
			case 11://점수 갱신
				GameHttpResult_Scr.instance.Rank_Center_Update_Run();
				GameMain_Scr.instance.WorldRank_Btn_Close();
				break;
			case 80:// HTTP 재시도
				// Repeats the last request with the command, URL, data and file that GameMgr kept
				// from it.
				GameMgr.instance.GetHttpRequest_Data(GameMgr.instance.http_retry_save_cmd , GameMgr.instance.http_retry_save_weburl , GameMgr.instance.http_retry_save_data , GameMgr.instance.http_retry_save_file);
				break;
			default:
				break;
		}

		GameMgr.instance.System_Backkey_delete();
		GlobalVars.Gpopup_num = 0;
		Destroy(PopupPrefeb);
	}
	
	public void No_OnClick()
	{
		switch (GlobalVars.Gpopup_num)
		{
			case 0://none
				break;
			case 10://세계 랭킹 닉네임 등록
				GameMain_Scr.instance.WorldRank_Btn_Close();
				break;
			case 11://점수 갱신
				GameMain_Scr.instance.WorldRank_Btn_Close();
				break;
			default:
				break;
		}

		GameMgr.instance.System_Backkey_delete();
		GlobalVars.Gpopup_num = 0;
		Destroy(PopupPrefeb);
	}
}
