using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Shared game state, held in static fields for the process lifetime and reset by nothing shown
/// here.
/// </summary>
public static class GlobalVars {
	
	/// <summary>
	/// Values for GAME_STATUS, which starts at READY (0).
	/// </summary>
	public const int READY = 0;
	public const int PROCESS = 1;
	public const int GAMEOVER1 = 2;
	public const int GAMEOVER2 = 3;
	public const int RESTART = 4;
	public const int GAMESCORE = 5;

	/// <summary>
	/// Milliseconds since the Unix epoch in UTC, as a double so fractions of a millisecond survive;
	/// for example, one second past the epoch gives 1000.0.
	/// </summary>
	public static double GetCurrentMilliseconds() { 
		System.DateTime dateTimeConstant = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		double currentMillis = (System.DateTime.UtcNow - dateTimeConstant).TotalMilliseconds;
		return currentMillis;
	}
	
	
	/* 웹서버 기본 url 주소 */
	public static string Gweburl = "http://www.gameserver.example/game/game_smc/";
	/// <summary>
	/// Each upload address is its base address with "upload/" appended, so moving a server means
	/// changing both strings.
	/// </summary>
	public static string Gweburl_upload_url = "http://www.gameserver.example/game/game_smc/upload/";

	public static string Gcomuurl = "http://www.gameserver.example/game/game_comu/";
	public static string Gcomuurl_upload_url = "http://www.gameserver.example/game/game_comu/upload/";

	public static bool Ggame_ad_launch_chk= true;                        /* 광고 런칭 구분 */
	/// <summary>
	/// A float, so a version such as 2.05 is stored as the nearest binary value and should not be
	/// compared for exact equality.
	/// </summary>
	public static float Ggame_ver = 2.05f;                                /* 게임 버전 */
	public static int Ggame_type = 0;                                    /* 게임 버전 ( 0 : 무료버전 , 1 : 유료버전 )*/
	public static int Gdevice_type = 0;                                 /* 단말기 버전 ( 0 : Android , 1 : iOS )*/

	/* 멀티플레이 정보 및 전역변수 */
	public static string Gaccount_id = string.Empty;                     /* 억세스 아이디 */
	public static string Guser_nick_name = string.Empty;                /* 유저 닉네임 */
	public static string Gupload_pic_path = string.Empty;               /* 업로드 사진 파일 경로명 */
	public static int Gpopup_num = 0;                                   /* 팝업 일련번호 */
	public static int Gtoast_num = 0;                                  /* 토스트 일련번호 */
	public static int Gmenu_num = 0;                                   /* 메뉴 일련번호 */
	public static int Galert_num = 0;                                   /* 알림 일련번호 */
	public static int Gmain_sound_num = 1;                              /* 메인 사운드 일련번호 */
	public static int Guser_reg_score_chk = 0;                               /* 사용자 등록 점수 체크 */
	public static int Guser_best_score = 0;                                   /* 베스트 스코어 */
	/// <summary>
	/// A single static list shared by every caller; adding while it is being walked throws.
	/// </summary>
	public static List<post_score_entry> Guser_score_List = new List<post_score_entry>(); /* 사용자 점수 서버 등록 리스트 */
	public static int Guser_gold_medal = 0;                               /* 금메달 합계 */
	public static int Guser_silver_medal = 0;                             /* 은메달 합계 */
	public static int Guser_bronze_medal = 0;                             /* 동메달 합계 */
	/// <summary>
	/// The 5 and 25 suffixes pair with the gold, silver and bronze totals above; only their zero
	/// start value is set here.
	/// </summary>
	public static float Ghack_prevent_gold5 = 0.0f;                            /* 금메달 해킹방지  */
	public static float Ghack_prevent_silver5 = 0.0f;                          /* 은메달 해킹방지  */
	public static float Ghack_prevent_bronze5 = 0.0f;                          /* 동메달 해킹방지  */
	public static float Ghack_prevent_gold25 = 0.0f;                           /* 금메달 해킹방지  */
	public static float Ghack_prevent_silver25 = 0.0f;                         /* 은메달 해킹방지  */
	public static float Ghack_prevent_bronze25 = 0.0f;                         /* 동메달 해킹방지  */

	/// <summary>
	/// The item counts start at zero on each launch and nothing here saves them.
	/// </summary>
	public static int Guser_item1_cnt = 0;                               /* 유저보유아이템 녹색 1개시 2배 보상 및 메달콤보 시간 증가 */
	public static int Guser_item2_cnt = 0;                                /* 유저보유아이템 오렌지 1개시 중지시간 2배 증가 */
	public static int Guser_item3_cnt = 0;                               /* 유저보유아이템 파란 2개시 기본 보상의 2배 보상 */

	/* 유저 보유아이템 해킹방지 */
	public static int Ghack_prevent_item1_cnt = 0;                                 /* 메달콤보 시간 증가 오름차순 3개 + 1 */
	public static int Ghack_prevent_item3_cnt = 0;                                 /* 기본 보상의 2배 내림차순 3개 + 1  */

	/// <summary>
	/// Holds one of READY through GAMESCORE declared at the top.
	/// </summary>
	public static int GAME_STATUS = READY;   /* 전체 게임 PLAYING 상태 */


	/* 서버 상태 ( 0 :해당명령 실행중임 , 1 : 해당명령 완료됨 ) */
	public static int Http_Status = 0;


	/* 월드 랭킹 리스트 등록변수 */
	public static List<world_rank_entry> Gworld_rank_List = new List<world_rank_entry> ();     // 월드랭킹 리스트

	/// <summary>
	/// Like the rank list, each list starts empty and is shared by all readers.
	/// </summary>
	public static List<world_fame_entry> Gworld_fame_List = new List<world_fame_entry>(); // 명예의 전당 리스트

	public static List<world_best_entry> Gworld_best_List = new List<world_best_entry>(); // 베스트 점수 리스트

	public static List<world_adv_entry> Gworld_adv_List = new List<world_adv_entry>(); // 광고 리스트

	/* HTTP 전송 명령 변수 일련번호 */
	public const int Http_In_It = 0;                  // 해시값 세션 초기화

	/// <summary>
	/// Command codes 10 to 19 run in sequence after Http_In_It at 0; a new code must not reuse an
	/// existing value.
	/// </summary>
	public const int Data_Login = 10;                   // 로그인

	public const int Data_User_Register = 11;         // 사용자 등록

	public const int Data_Profile_Update_Reg = 12;          // 사용자 프로파일 1건 등록

	public const int Data_Profile_Update_Del = 13;          // 사용자 프로파일 1건 삭제

	public const int Data_Score_Reg = 14;                // 사용자 점수 + 25 점 등록

	public const int Data_World_Rank_List = 15;          // 월드랭킹 리스트 불려오기

	public const int Data_World_My_Rank = 16;          // 월드랭킹 내 랭킹 불려오기

	public const int Data_World_Fame_List = 17;       // 금메달 명예의 전당 리스트 불려오기

	public const int Data_World_Best_List = 18;       // 베스트 점수 리스트 불려오기

	public const int Data_World_Help_List = 19;       // 도백관리 넛지 리스트 불려오기

}
