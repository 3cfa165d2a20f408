/*
 * Runs the server traffic behind the world-ranking screen. Each *_Http method first resets its
 * part of the UI or its global list. It then stores the request kind in GlobalVars.Http_Status and
 * passes a form to GameMgr.instance.GetHttpRequest_Data. When a reply is ready,
 * Http_Result_Success or Http_Result_Fail parses GameMgr.instance.ResultJson_Data and switches on
 * that same Http_Status, copying fields into this component or into GlobalVars lists before
 * refreshing labels under PrefabRoot or re-initializing a list manager. Login is the hub: a failed
 * login opens nickname entry, a successful registration logs in again, and a successful login may
 * post the stored score by itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameHttpResult_Scr : MonoBehaviour
{
  /// <summary>
  /// Cached singleton, filled lazily by the instance getter and cleared by OnApplicationQuit.
  /// </summary>
  static GameHttpResult_Scr s_Instance = null;

  public static GameHttpResult_Scr instance
  {
    get
    {
      // An existing component in the scene is searched for first. A new GameObject is built only
      // when none is found, so a scene copy whose PrefabRoot is wired wins over a fresh one whose
      // PrefabRoot is still unassigned.
      if (s_Instance == null)
      {
        s_Instance = FindObjectOfType(typeof(GameHttpResult_Scr)) as GameHttpResult_Scr;
      }
      if (s_Instance == null)
      {
        var instanceGameObject = new GameObject("GameHttpResult_Scr");
        s_Instance = instanceGameObject.AddComponent(typeof(GameHttpResult_Scr)) as GameHttpResult_Scr;
      }
      return s_Instance;
    }
  }

  /// <summary>
  /// Forgets the cached reference at quit, so the next access to instance searches the scene again.
  /// </summary>
  void OnApplicationQuit()
  {
    s_Instance = null;
  }

  /// <summary>
  /// Root of the ranking UI. Every FindChild path in this class starts here, so it must be assigned
  /// before any request or result method runs, or those lookups throw NullReferenceException.
  /// </summary>
  public GameObject PrefabRoot;
  /// <summary>
  /// Profile values copied from the login reply and emptied by Init_World_Rank_Value. p_device_id
  /// is the id the picture upload sends, while the other requests send GlobalVars.Gaccount_id
  /// instead.
  /// </summary>
  public string p_device_id = string.Empty;
  protected string p_nick = string.Empty;
  protected string p_best_score = string.Empty;
  protected string p_best_date = string.Empty;
  public string p_image = string.Empty;
  /// <summary>
  /// Path appended to GlobalVars.Gweburl_upload_url to download the profile picture; an empty value
  /// makes Profile_Image_Load show the default picture.
  /// </summary>
  protected string p_image_small = string.Empty;
  protected string p_game_type = string.Empty;
  protected string p_device_type = string.Empty;
  protected string p_hack_user = string.Empty;
  /// <summary>
  /// Compared as an integer with the local score row's p_ndate_value to decide whether the player
  /// is asked to reset the score.
  /// </summary>
  protected string p_scoredate = string.Empty;
  protected string p_news = string.Empty;
  /// <summary>
  /// Parsed with int.Parse during login handling: 0 picks the first news layout and any other
  /// number picks the second one.
  /// </summary>
  protected string p_news_size = string.Empty;
  /// <summary>
  /// Filled from the _android or _iphone keys depending on Gdevice_type. For any other device type
  /// both p_ver and p_store_url stay empty, so no update is offered.
  /// </summary>
  protected string p_ver = string.Empty;
  protected string p_store_url = string.Empty;

  //============================================ 프레이어의 정보 입력 끝 ======================================================

  public bool world_pic_upload_type = false;

  //월드 순위 나의 정보 입력
  protected string world_my_rank_p_rank = string.Empty;
  /// <summary>
  /// Values from the last my-rank reply. World_My_Rank_Http empties them before each request, so a
  /// key missing from the reply leaves its label blank.
  /// </summary>
  protected string world_my_rank_p_nick = string.Empty;
  protected string world_my_rank_p_score = string.Empty;
  protected string world_my_rank_p_image_small = string.Empty;

  //http데이터 사용 체크
  public bool http_myrank_chk = false;
  /// <summary>
  /// These flags are set to true when the matching request finishes; this class only ever sets them
  /// to true. http_fame_null_chk is set only when a fame list arrives with no rows.
  /// </summary>
  public bool http_fame_null_chk = false;
  public bool http_best_list_chk = false;


  //============================================================
  //http 프로그래스 작업 
  //============================================================
  public void Http_Loding_Progress(bool progress_chk)
  {
    // True opens GameMgr's progress bar and false closes it; this method keeps no state of its
    // own.
    if (progress_chk == true)
    {
      GameMgr.instance.Progress_Bar_Open(true);
    }
    else
    {
      GameMgr.instance.Progress_Bar_Close();
    }
  }

  //============================================================
  //http 결과 성공시
  //============================================================
  public void Http_Result_Success()
  {
    // GameMgr raises this flag for each reply. Clearing it before any work means a second call for
    // the same reply falls straight through.
    if (GameMgr.instance.http_result_success_chk == true)
    {
      //루틴 1번만 타기 위해서
      GameMgr.instance.http_result_success_chk = false;
      // Missing keys compare equal to null in SimpleJSON, which is why every field read below is
      // guarded with a != null test.
      SimpleJSON.JSONNode result = SimpleJSON.JSON.Parse(GameMgr.instance.ResultJson_Data);
      // Http_Status holds whatever the last request method stored. A status with no case here is
      // ignored, and the flag above has already been cleared.
      switch (GlobalVars.Http_Status)
      {
        // Login success: profile fields are filled first, then the version and notice decide which
        // UI appears, and Profile_Image_Load runs last in both branches.
        case GlobalVars.Data_Login: //로그인처리
          GameMgr.instance.gamesave_information();

          #region "사용자 정보 가져 오기"
          // A field is copied only when present, so a missing key keeps the empty value
          // Init_World_Rank_Value gave it before the request.
          if (result["user_login"] != null)
          {
            if (result["user_login"]["p_device_id"] != null)
            {
              p_device_id = (string)result["user_login"]["p_device_id"];
            }

            if (result["user_login"]["p_nick"] != null)
            {
              p_nick = (string)result["user_login"]["p_nick"];
            }

            if (result["user_login"]["p_best_score"] != null)
            {
              p_best_score = (string)result["user_login"]["p_best_score"];
            }

            if (result["user_login"]["p_best_date"] != null)
            {
              p_best_date = (string)result["user_login"]["p_best_date"];
            }

            if (result["user_login"]["p_image"] != null)
            {
              p_image = (string)result["user_login"]["p_image"];
            }

            if (result["user_login"]["p_image_small"] != null)
            {
              p_image_small = (string)result["user_login"]["p_image_small"];
            }

            if (result["user_login"]["p_game_type"] != null)
            {
              p_game_type = (string)result["user_login"]["p_game_type"];
            }

            if (result["user_login"]["p_device_type"] != null)
            {
              p_device_type = (string)result["user_login"]["p_device_type"];
            }

            if (result["user_login"]["p_hack_user"] != null)
            {
              p_hack_user = (string)result["user_login"]["p_hack_user"];
            }
          }
          #endregion

          // These three keys sit at the top level of the reply, outside user_login.
          if (result["p_scoredate"] != null)
          {
            p_scoredate = (string)result["p_scoredate"];
          }
          if (result["p_news"] != null)
          {
            p_news = (string)result["p_news"];
          }
          if (result["p_news_size"] != null)
          {
            p_news_size = (string)result["p_news_size"];
          }

          // Gdevice_type 0 reads the _android keys and 1 reads the _iphone keys. The same 0 test
          // also picks the game-type rule in the help list further down.
          if (GlobalVars.Gdevice_type == 0)
          {
            if (result["p_ver_android"] != null)
            {
              p_ver = (string)result["p_ver_android"];
            }

            if (result["p_url_android"] != null)
            {
              p_store_url = (string)result["p_url_android"];
            }

          }
          else if (GlobalVars.Gdevice_type == 1)
          {
            if (result["p_ver_iphone"] != null)
            {
              p_ver = (string)result["p_ver_iphone"];
            }

            if (result["p_url_iphone"] != null)
            {
              p_store_url = (string)result["p_url_iphone"];
            }

          }

          // Set before the version check, so this text stays visible when the update popup opens.
          // In the notice branch it is overwritten with the notice heading.
          PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("News_Label1").GetComponent<UILabel>().text = "서버와 연결되었습니다.";

          // Both versions are compared as floats, p_ver read with a point as the decimal mark
          // whatever the device's language. A p_ver that is missing or not a number offers no update.
          // Example: Ggame_ver 1.2 against "1.3" opens update popup 11 and skips the notice and
          // profile setup below, but Profile_Image_Load still runs afterwards.
          float server_ver;
          if (float.TryParse(p_ver, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out server_ver) && GlobalVars.Ggame_ver < server_ver)
          {
            //버전업데이트 체크
            GlobalVars.Gpopup_num = 11;
            GameMgr.instance.Popup2(true, true, true, false, "새로운 버전 알림!!", "지금 바로 업데이트 하시겠습니까?");
          }
          else
          {
            //공지사항
            if (int.Parse(p_news_size) == 0)
            {
              // The int.Parse just above needs p_news_size to hold an integer; an empty or
              // non-numeric value throws FormatException, ending this handler before the profile
              // labels and Profile_Image_Load. A size of 0 keeps News_Bg1, which
              // Rank_Center_Login_Http switched on, and shows the first line and scroller.
              PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("News_Line1").gameObject.SetActive(true);
              PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Center_Scr_Mgr1").gameObject.SetActive(true);
            }
            else
            {
              //스크롤용 뉴스 작은것과 큰것이 변경된다.
              PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("News_Bg1").gameObject.SetActive(false);
              // Any non-zero size hides the first background and shows the second background, line
              // and scroller. The first line and scroller stay off from the login reset.
              PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("News_Bg2").gameObject.SetActive(true);

              PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("News_Line2").gameObject.SetActive(true);
              PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Center_Scr_Mgr2").gameObject.SetActive(true);
            }

            PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("News_Label1").GetComponent<UILabel>().text = "공지사항";
            // Both notice labels are written whichever layout was chosen.
            PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("News_Label2").GetComponent<UILabel>().text = p_news;

            //p_scoredate 와 GlobalVars.Guser_score_List[0].p_ndate_value 값이 틀리면 점수 리셋 강제로 하길 유도함.
            //프로필 사진
            PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Pic_Btn").gameObject.SetActive(true);

            //프로필 닉네임
            PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Label1").GetComponent<UILabel>().text = p_nick;

            #region "랭킹에 저장된 역대 베스트 가져오기"
            // Guser_score_List[0] is the locally stored score row. With no rows the player gets
            // the plain welcome labels and no score is sent.
            if (GlobalVars.Guser_score_List.Count > 0)
            {
              //점수 기준일이 서버보다 이전이면 점수 리셋을 유도한다.
              if (int.Parse(GlobalVars.Guser_score_List[0].p_ndate_value) < int.Parse(p_scoredate))
              {
                //베스트 점수가 갱신되면 메세지가 달라지도록 처리
                PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Label2_2").gameObject.SetActive(true);
                // Example: a local p_ndate_value of "5" against a server p_scoredate of "7" gives
                // 5 < 7, so Profile_Label2_2 appears with the reset prompt and no score is posted.
                // Both strings must parse as int, or this handler throws.
                PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Label3").GetComponent<UILabel>().text = GlobalVars.Guser_best_score.ToString();
                PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Label4").GetComponent<UILabel>().text = "점수를 초기화 해주세요!!";
              }
              else
              {
                //자동저장마킹을 체크하여 조건문을 강제 변경한다.
                if (GlobalVars.Guser_reg_score_chk == 1 && GlobalVars.Guser_best_score == int.Parse(GlobalVars.Guser_score_List[0].p_score))
                {
                  // Reached only when Guser_reg_score_chk is 1 and the best score equals the
                  // stored row's score. Example: stored 1200 against server best "1000" sends type
                  // 0. Stored 900, or an equal 1000, sends type 1. p_best_score must parse as an
                  // integer here.
                  if (int.Parse(GlobalVars.Guser_score_List[0].p_score) > int.Parse(p_best_score))
                  {
                    //강제 업데이트 처리
                    Rank_Register_Score_Http(0); //p_send_type:0-갱신  1-신규
                  }
                  else
                  {
                    //강제 신규등록 처리
                    Rank_Register_Score_Http(1); //p_send_type:0-갱신  1-신규
                  }
                }

                //베스트 점수가 갱신되면 메세지가 달라지도록 처리
                PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Label2_1").gameObject.SetActive(true);
                // This branch shows Profile_Label2_1 even when a score request was just sent; the
                // popup for that request comes only with its own reply.
                PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Label3").GetComponent<UILabel>().text = GlobalVars.Guser_best_score.ToString();
                PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Label4").GetComponent<UILabel>().text = "즐거운 시간되세요^^";
              }
            }
            else
            {
              //신규이용자

              //베스트 점수가 갱신되면 메세지가 달라지도록 처리
              PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Label2_1").gameObject.SetActive(true);
              // Players with no local score row get the same labels as the up-to-date branch, with
              // the in-memory best score.
              PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Label3").GetComponent<UILabel>().text = GlobalVars.Guser_best_score.ToString();
              PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Label4").GetComponent<UILabel>().text = "즐거운 시간되세요^^";
            }
            #endregion

            //TNK 광고
            GameMain_Scr.instance.Tnk_World_Center_Prepare();
          }

          Profile_Image_Load();

          break;
        // A successful registration starts a fresh login, which empties the fields, resets the UI
        // and sets Http_Status back to Data_Login.
        case GlobalVars.Data_User_Register: //닉네임 중복처리
          Rank_Center_Login_Http();
          break;
        case GlobalVars.Data_Profile_Update_Reg: //사진삽입시
          #region "사용자 정보 가져 오기"
          // Only the two picture paths are taken from this reply; the other profile fields keep
          // their login values.
          if (result["user_login"] != null)
          {
            if (result["user_login"]["p_image"] != null)
            {
              p_image = (string)result["user_login"]["p_image"];
            }

            if (result["user_login"]["p_image_small"] != null)
            {
              p_image_small = (string)result["user_login"]["p_image_small"];
            }
          }
          #endregion

          // Loads the new small image into the profile button before the confirmation popup opens.
          Profile_Image_Load();

          //메세지처리
          GameMgr.instance.Popup1(true, false, false, false, "사진이 등록되었습니다.");

          break;
        case GlobalVars.Data_Profile_Update_Del: //사진삭제시
          // Clears both paths locally, so a later Profile_Image_Load also falls back to the
          // default picture.
          p_image = string.Empty;
          p_image_small = string.Empty;
          Profile_Picture_Del();

          //메세지처리
          GameMgr.instance.Popup1(true, false, false, false, "사진이 삭제되었습니다.");

          break;
        // Reached after any Rank_Register_Score_Http, including the automatic post made by the
        // login handler.
        case GlobalVars.Data_Score_Reg: //신규등록및 점수갱신
          //자동저장 마킹제거
          PlayerPrefs.SetInt("User_Reg_Score_Chk", 0);
          GameMgr.instance.gamesave_information();

          //메세지처리
          GameMgr.instance.Popup2(true, false, false, false, "자동 등록", "월드랭킹에 점수가 등록 되었습니다.");

          break;
        case GlobalVars.Data_World_Rank_List: //월드랭킹-월간순위 15

          // A new list is built for each reply and then replaces GlobalVars.Gworld_rank_List, so
          // rows from earlier replies never mix in.
          List<world_rank_entry> world_rank_List = new List<world_rank_entry>();
          if (result["world_rank_list"] != null)
          {
            for (int i = 0; i < result["world_rank_list"].Count; i++)
            {
              // A row is kept only when p_hack_user is present and reads as 0; a missing key or
              // any other value drops it. p_rank is copied as sent, so shown ranks can skip the
              // dropped rows.
              world_rank_entry temp_entry = new world_rank_entry();

              //핵 사용자는 제외
              if (result["world_rank_list"][i]["p_hack_user"] != null && result["world_rank_list"][i]["p_hack_user"].AsInt == 0)
              {
                if (result["world_rank_list"][i]["p_score"] != null)
                {
                  temp_entry.p_score = (string)result["world_rank_list"][i]["p_score"];
                }
                if (result["world_rank_list"][i]["p_device_type"] != null)
                {
                  temp_entry.p_device_type = (string)result["world_rank_list"][i]["p_device_type"];
                }
                if (result["world_rank_list"][i]["p_nick"] != null)
                {
                  temp_entry.p_nick = (string)result["world_rank_list"][i]["p_nick"];
                }
                if (result["world_rank_list"][i]["p_image"] != null)
                {
                  temp_entry.p_image = (string)result["world_rank_list"][i]["p_image"];
                }
                if (result["world_rank_list"][i]["p_image_small"] != null)
                {
                  temp_entry.p_image_small = (string)result["world_rank_list"][i]["p_image_small"];
                }
                if (result["world_rank_list"][i]["p_hack_user"] != null)
                {
                  temp_entry.p_hack_user = (string)result["world_rank_list"][i]["p_hack_user"];
                }
                if (result["world_rank_list"][i]["p_rank"] != null)
                {
                  temp_entry.p_rank = (string)result["world_rank_list"][i]["p_rank"];
                }
                world_rank_List.Add(temp_entry);
              }


            }
          }

          // The assignment comes before Rank_Manager.instance.Initialize, so the manager sees the
          // filtered list.
          GlobalVars.Gworld_rank_List = world_rank_List;

          Rank_Manager.instance.Initialize();

          break;
        case GlobalVars.Data_World_My_Rank: //사용자항목 중 한개만 가져오기 - 월간순위 16
          if (result["world_my_rank"] != null)
          {
            if (result["world_my_rank"]["p_rank"] != null)
            {
              // The rank text gets the suffix " 위". Nick and small image are read from the top
              // level of the reply, not from world_my_rank, and only when world_my_rank exists.
              world_my_rank_p_rank = (string)result["world_my_rank"]["p_rank"] + " 위";
            }

            if (result["p_nick"] != null)
            {
              world_my_rank_p_nick = (string)result["p_nick"];
            }

            if (result["world_my_rank"]["p_score"] != null)
            {
              world_my_rank_p_score = (string)result["world_my_rank"]["p_score"];
            }

            if (result["p_image_small"] != null)
            {
              world_my_rank_p_image_small = (string)result["p_image_small"];
            }
          }

          // The labels are written even when world_my_rank is missing; they then show the empty
          // values set by World_My_Rank_Http.
          PrefabRoot.transform.FindChild("World_Rank").transform.FindChild("Rank_Month").FindChild("My_Rank").FindChild("Rank_Label1").GetComponent<UILabel>().text = world_my_rank_p_rank;
          PrefabRoot.transform.FindChild("World_Rank").transform.FindChild("Rank_Month").FindChild("My_Rank").FindChild("Rank_Label2").GetComponent<UILabel>().text = world_my_rank_p_nick;
          PrefabRoot.transform.FindChild("World_Rank").transform.FindChild("Rank_Month").FindChild("My_Rank").FindChild("Rank_Label3").GetComponent<UILabel>().text = world_my_rank_p_score;
          // The picture object hidden by World_My_Rank_Http is shown again here.
          // My_Rank_Image_Load then fills in its texture.
          PrefabRoot.transform.FindChild("World_Rank").transform.FindChild("Rank_Month").FindChild("My_Rank").FindChild("Image_Texture").gameObject.SetActive(true);

          My_Rank_Image_Load();

          http_myrank_chk = true; //데이터로드
          break;
        case GlobalVars.Data_World_Fame_List: //17-월간순위 명예의 전당 만들기
          List<world_fame_entry> world_fame_List = new List<world_fame_entry>();

          if (result["world_fame_list"] != null)
          {
            // Fame rows are not filtered. Every element of world_fame_list is added, each keeping
            // whichever of the five nick and score pairs it carries.
            for (int i = 0; i < result["world_fame_list"].Count; i++)
            {
              world_fame_entry temp_entry = new world_fame_entry();

              if (result["world_fame_list"][i]["p_id"] != null)
              {
                temp_entry.p_id = (string)result["world_fame_list"][i]["p_id"];
              }

              if (result["world_fame_list"][i]["p_year"] != null)
              {
                temp_entry.p_year = (string)result["world_fame_list"][i]["p_year"];
              }

              if (result["world_fame_list"][i]["p_month"] != null)
              {
                temp_entry.p_month = (string)result["world_fame_list"][i]["p_month"];
              }

              if (result["world_fame_list"][i]["p_first_nick"] != null)
              {
                temp_entry.p_first_nick = (string)result["world_fame_list"][i]["p_first_nick"];
              }

              if (result["world_fame_list"][i]["p_first_score"] != null)
              {
                temp_entry.p_first_score = (string)result["world_fame_list"][i]["p_first_score"];
              }

              if (result["world_fame_list"][i]["p_second_nick"] != null)
              {
                temp_entry.p_second_nick = (string)result["world_fame_list"][i]["p_second_nick"];
              }

              if (result["world_fame_list"][i]["p_second_score"] != null)
              {
                temp_entry.p_second_score = (string)result["world_fame_list"][i]["p_second_score"];
              }

              if (result["world_fame_list"][i]["p_third_nick"] != null)
              {
                temp_entry.p_third_nick = (string)result["world_fame_list"][i]["p_third_nick"];
              }

              if (result["world_fame_list"][i]["p_third_score"] != null)
              {
                temp_entry.p_third_score = (string)result["world_fame_list"][i]["p_third_score"];
              }

              if (result["world_fame_list"][i]["p_fourth_nick"] != null)
              {
                temp_entry.p_fourth_nick = (string)result["world_fame_list"][i]["p_fourth_nick"];
              }

              if (result["world_fame_list"][i]["p_fourth_score"] != null)
              {
                temp_entry.p_fourth_score = (string)result["world_fame_list"][i]["p_fourth_score"];
              }

              if (result["world_fame_list"][i]["p_fifth_nick"] != null)
              {
                temp_entry.p_fifth_nick = (string)result["world_fame_list"][i]["p_fifth_nick"];
              }

              if (result["world_fame_list"][i]["p_fifth_score"] != null)
              {
                temp_entry.p_fifth_score = (string)result["world_fame_list"][i]["p_fifth_score"];
              }

              world_fame_List.Add(temp_entry);
            }
          }
          GlobalVars.Gworld_fame_List = world_fame_List;

          // Count is 0 both when world_fame_list is absent and when it is an empty array.
          // Fame_Manager is initialized in either case.
          if (GlobalVars.Gworld_fame_List.Count <= 0)
          {
            //리스트 없으므로
            http_fame_null_chk = true;
          }
          Fame_Manager.instance.Initialize();
          break;
        case GlobalVars.Data_World_Best_List: //베스트 리스트
          List<world_best_entry> world_best_List = new List<world_best_entry>();
          if (result["world_best_list"] != null)
          {
            for (int i = 0; i < result["world_best_list"].Count; i++)
            {
              // Uses the same hack-user filter as the rank list and also copies p_update_date. The
              // flag below is raised only after Best_Manager has been initialized.
              world_best_entry temp_entry = new world_best_entry();

              //핵 사용자는 제외
              if (result["world_best_list"][i]["p_hack_user"] != null && result["world_best_list"][i]["p_hack_user"].AsInt == 0)
              {
                if (result["world_best_list"][i]["p_score"] != null)
                {
                  temp_entry.p_score = (string)result["world_best_list"][i]["p_score"];
                }
                if (result["world_best_list"][i]["p_device_type"] != null)
                {
                  temp_entry.p_device_type = (string)result["world_best_list"][i]["p_device_type"];
                }
                if (result["world_best_list"][i]["p_update_date"] != null)
                {
                  temp_entry.p_update_date = (string)result["world_best_list"][i]["p_update_date"];
                }
                if (result["world_best_list"][i]["p_nick"] != null)
                {
                  temp_entry.p_nick = (string)result["world_best_list"][i]["p_nick"];
                }
                if (result["world_best_list"][i]["p_image"] != null)
                {
                  temp_entry.p_image = (string)result["world_best_list"][i]["p_image"];
                }
                if (result["world_best_list"][i]["p_image_small"] != null)
                {
                  temp_entry.p_image_small = (string)result["world_best_list"][i]["p_image_small"];
                }
                if (result["world_best_list"][i]["p_hack_user"] != null)
                {
                  temp_entry.p_hack_user = (string)result["world_best_list"][i]["p_hack_user"];
                }
                if (result["world_best_list"][i]["p_rank"] != null)
                {
                  temp_entry.p_rank = (string)result["world_best_list"][i]["p_rank"];
                }
                world_best_List.Add(temp_entry);
              }


            }
          }

          GlobalVars.Gworld_best_List = world_best_List;

          Best_Manager.instance.Initialize();

          http_best_list_chk = true; //데이터 로드
          break;
        case GlobalVars.Data_World_Help_List: //HELP 리스트
          List<world_adv_entry> world_adv_List = new List<world_adv_entry>();
          if (result["world_adv_list"] != null)
          {
            for (int i = 0; i < result["world_adv_list"].Count; i++)
            {
              world_adv_entry temp_entry = new world_adv_entry();

              // Rows without p_game_type are skipped. With Ggame_type 3, device type 0 keeps rows
              // whose p_game_type is 3 or 50, and any other device type keeps rows with 23 or 50.
              if (result["world_adv_list"][i]["p_game_type"] != null)
              {
                if (GlobalVars.Gdevice_type == 0)
                {
                  //현재 게임 타입이거나 공통(50)인 항목만 가져온다.
                  if (result["world_adv_list"][i]["p_game_type"].AsInt == GlobalVars.Ggame_type || result["world_adv_list"][i]["p_game_type"].AsInt == 50)
                  {
                    if (result["world_adv_list"][i]["p_id"] != null)
                    {
                      temp_entry.p_id = (string)result["world_adv_list"][i]["p_id"];
                    }
                    if (result["world_adv_list"][i]["p_game_type"] != null)
                    {
                      temp_entry.p_game_type = (string)result["world_adv_list"][i]["p_game_type"];
                    }
                    if (result["world_adv_list"][i]["p_title"] != null)
                    {
                      temp_entry.p_title = (string)result["world_adv_list"][i]["p_title"];
                    }
                    if (result["world_adv_list"][i]["p_contents"] != null)
                    {
                      temp_entry.p_contents = (string)result["world_adv_list"][i]["p_contents"];
                    }

                    world_adv_List.Add(temp_entry);
                  }
                }
                else
                {
                  //현재 게임 타입(20 + 게임 타입)이거나 공통(50)인 항목만 가져온다.
                  if (result["world_adv_list"][i]["p_game_type"].AsInt == (20 + GlobalVars.Ggame_type) || result["world_adv_list"][i]["p_game_type"].AsInt == 50)
                  {
                    if (result["world_adv_list"][i]["p_id"] != null)
                    {
                      temp_entry.p_id = (string)result["world_adv_list"][i]["p_id"];
                    }
                    if (result["world_adv_list"][i]["p_game_type"] != null)
                    {
                      temp_entry.p_game_type = (string)result["world_adv_list"][i]["p_game_type"];
                    }
                    if (result["world_adv_list"][i]["p_title"] != null)
                    {
                      temp_entry.p_title = (string)result["world_adv_list"][i]["p_title"];
                    }
                    if (result["world_adv_list"][i]["p_contents"] != null)
                    {
                      temp_entry.p_contents = (string)result["world_adv_list"][i]["p_contents"];
                    }

                    world_adv_List.Add(temp_entry);
                  }
                }
              }
            }
          }

          // Replaces the global list before Help_Manager.instance.Initialize reads it.
          GlobalVars.Gworld_adv_List = world_adv_List;

          Help_Manager.instance.Initialize();

          break;

      }
    }
  }

  //============================================================
  //http 결과 실패시
  //============================================================
  public void Http_Result_Fail()
  {
    // Same once-per-reply guard as the success path, but using GameMgr's separate fail flag.
    if (GameMgr.instance.http_result_fail_chk == true)
    {
      //루틴 1번만 타기 위해서
      GameMgr.instance.http_result_fail_chk = false;

      // Of the cases below, only the score case reads the parsed reply, through its result value.
      SimpleJSON.JSONNode result = SimpleJSON.JSON.Parse(GameMgr.instance.ResultJson_Data);
      switch (GlobalVars.Http_Status)
      {
        case GlobalVars.Data_Login: //로그인처리실패시

          //신규아이디 처리
          GlobalVars.Gpopup_num = 10;
          // Any login failure, whatever its cause, leads to the nickname popup. Gpopup_num is set
          // to 10 first, and the input starts empty.
          GameMgr.instance.Popup3(true, true, true, true, false, "닉네임 입력", string.Empty);
          break;
        case GlobalVars.Data_User_Register: //닉네임 중복처리
          //토스트메세지
          GlobalVars.Gtoast_num = 1; //데이터 입력값 오류
          // Every registration failure shows the same duplicate-nickname toast, with Gtoast_num
          // set to 1.
          GameMgr.instance.Toast1(true, true, false, false, "동일한 닉네임이 있습니다.");
          break;
        case GlobalVars.Data_Profile_Update_Reg: //사진삽입시 실패
          //메세지처리
          GameMgr.instance.Popup1(true, false, false, false, "사진 등록이 실패 되었습니다.");
          break;
        case GlobalVars.Data_Profile_Update_Del: //사진삭제시 실패
          //메세지처리
          GameMgr.instance.Popup1(true, false, false, false, "사진 삭제가 실패 되었습니다.");
          break;
        case GlobalVars.Data_Score_Reg: //신규등록및 점수갱신시 실패
          // Result -2 clears the auto-register mark just as a success does, so the same score is
          // not posted again. Any other result keeps the mark and asks the player to reset the
          // score.
          if (result["result"].AsInt == -2)
          {
            //자동저장 마킹 제거
            PlayerPrefs.SetInt("User_Reg_Score_Chk", 0);
            GameMgr.instance.gamesave_information();

            //메세지처리
            GameMgr.instance.Popup2(true, false, false, false, "자동 등록", "기존 점수가 더 높습니다.");

          }
          else
          {
            //db파일이 강제로 조작되어서 해쉬값이 달라져서 패스워드 해지 실패시
            GameMgr.instance.Popup2(true, false, false, false, "DB파일 손상", "점수를 다시 초기화 해주세요.");
          }
          break;
        case GlobalVars.Data_World_Rank_List: //월드랭킹-월간순위 15
          GameMgr.instance.Popup1(true, false, false, false, "데이터를 불러오지 못했습니다.");
          break;
        case GlobalVars.Data_World_My_Rank: //사용자항목 중 한개만 가져오기 - 월간순위 16
          // Failure also raises http_myrank_chk, so the flag marks a finished request rather than
          // a successful one.
          http_myrank_chk = true; //데이터로드
          GameMgr.instance.Popup2(true, false, false, false, "나의 순위", "점수가 등록되지 않았습니다.");
          break;
        case GlobalVars.Data_World_Fame_List: //월드랭킹-명예의 전당 만들기 17
          GameMgr.instance.Popup1(true, false, false, false, "데이터를 불러오지 못했습니다.");
          break;
        case GlobalVars.Data_World_Best_List: //베스트 리스트 18
          // As with my-rank, the best-list flag is raised on failure too, before the popup opens.
          http_best_list_chk = true; //데이터 로드
          GameMgr.instance.Popup1(true, false, false, false, "데이터를 불러오지 못했습니다.");
          break;
        case GlobalVars.Data_World_Help_List: //HELP 리스트
          GameMgr.instance.Popup1(true, false, false, false, "데이터를 불러오지 못했습니다.");
          break;
        default:
          break;
      }
    }
  }

  //============================================================
  //사용자 정보 초기화
  //============================================================
  private void Init_World_Rank_Value()
  {
    // Runs at the start of each login, so fields the next reply leaves out read as empty instead
    // of keeping values from an earlier login.
    p_device_id = string.Empty;
    p_nick = string.Empty;
    p_best_score = string.Empty;
    p_best_date = string.Empty;
    p_image = string.Empty;
    p_image_small = string.Empty;
    p_game_type = string.Empty;
    p_device_type = string.Empty;
    p_hack_user = string.Empty;
    p_scoredate = string.Empty;
    p_news = string.Empty;
    p_news_size = string.Empty;
    p_ver = string.Empty;
    p_store_url = string.Empty;
  }

  //============================================================
  //프로필 데이터 가져오기
  //============================================================
  public void Rank_Center_Login_Http()
  {
    // Order is fields, then UI, then request. The UI reset hides the news layouts and profile
    // parts that the success handler turns back on.
    Init_World_Rank_Value();

    #region "1단계 닉네임"
    //최초 데이터 생성
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("News_Label1").GetComponent<UILabel>().text = "서버와 연결합니다...";
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("News_Label2").GetComponent<UILabel>().text = string.Empty;
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("News_Bg1").gameObject.SetActive(true);
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("News_Bg2").gameObject.SetActive(false);
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("News_Line1").gameObject.SetActive(false);
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("News_Line2").gameObject.SetActive(false);
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Center_Scr_Mgr1").gameObject.SetActive(false);
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Center_Scr_Mgr2").gameObject.SetActive(false);
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Pic_Btn").gameObject.SetActive(false);
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Label1").GetComponent<UILabel>().text = string.Empty;
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Label2_1").gameObject.SetActive(false);
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Label2_2").gameObject.SetActive(false);
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Label3").GetComponent<UILabel>().text = string.Empty;
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Label4").GetComponent<UILabel>().text = string.Empty;
    // Gives the month without a leading zero: int.Parse("03") is 3, so the tab reads "3월 랭킹". Both
    // tab labels use the device's local clock.
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Month").FindChild("Tap_Rank_Btn").FindChild("label1").GetComponent<UILabel>().text = int.Parse(System.DateTime.Now.ToString("MM")) + "월 랭킹";
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Month").FindChild("Tap_Rank_Btn").FindChild("label2").GetComponent<UILabel>().text = int.Parse(System.DateTime.Now.ToString("MM")) + "월 랭킹";


    WWWForm wwwform = new WWWForm();
    // Login is keyed by GlobalVars.Gaccount_id. The p_device_id in the reply is what later picture
    // uploads send.
    wwwform.AddField("p_device_id", GlobalVars.Gaccount_id);
    // Http_Status must be stored before GetHttpRequest_Data, because the result handlers choose
    // their case from it.
    GlobalVars.Http_Status = GlobalVars.Data_Login; //로긴처리
    GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "user_login.php", wwwform, false);

    #endregion
  }

  //============================================================
  //닉네임 등록
  //============================================================
  public void Rank_Center_Register_Http(string temp_nickname)
  {
    #region "1단계 닉네임"

    WWWForm wwwform = new WWWForm();

    // Nickname, game type and device type are posted together. On success the handler logs in
    // again; on failure it shows the duplicate-nickname toast.
    wwwform.AddField("p_device_id", GlobalVars.Gaccount_id);
    wwwform.AddField("p_nick", temp_nickname);
    wwwform.AddField("p_game_type", GlobalVars.Ggame_type);
    wwwform.AddField("p_device_type", GlobalVars.Gdevice_type);
    GlobalVars.Http_Status = GlobalVars.Data_User_Register; //닉네임 등록처리
    GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "user_reg.php", wwwform, false);

    #endregion
  }

  //============================================================
  //프로필 사진 삽입처리
  //============================================================
  public void Rank_Center_Profile_Pic_Http(bool file_chk)
  {
    // True posts p_photo "profile_image.png" as a register request with a final argument of true.
    // False posts an empty p_photo as a delete request. Both use request type 2 and p_device_id
    // from the last login, which is empty until a login succeeds.
    if (file_chk == true) //그림파일이 있을때 처리
    {
      WWWForm wwwform = new WWWForm();

      wwwform.headers["method"] = "post";
      wwwform.headers["enctype"] = "multipart/form-data";

      wwwform.AddField("p_device_id", p_device_id);
      wwwform.AddField("p_photo", "profile_image.png");
      GlobalVars.Http_Status = GlobalVars.Data_Profile_Update_Reg; //사진 등록처리
      GameMgr.instance.GetHttpRequest_Data(2, GlobalVars.Gweburl + "profile_update.php", wwwform, true);

    }
    else //그림파일이 없을때 처리
    {
      WWWForm wwwform = new WWWForm();

      wwwform.headers["method"] = "post";
      wwwform.headers["enctype"] = "multipart/form-data";

      wwwform.AddField("p_device_id", p_device_id);
      wwwform.AddField("p_photo", string.Empty);
      GlobalVars.Http_Status = GlobalVars.Data_Profile_Update_Del; //사진 삭제처리
      GameMgr.instance.GetHttpRequest_Data(2, GlobalVars.Gweburl + "profile_update.php", wwwform, false);

    }
  }

  //============================================================
  //신규등록 및 갱신
  //============================================================
  public void Rank_Register_Score_Http(int temp_type)
  {
    // temp_type 0 means update and 1 means new. Every score field comes from Guser_score_List[0],
    // so the list needs at least one row; the login handler calls this only after checking Count >
    // 0.
    WWWForm wwwform = new WWWForm();

    wwwform.AddField("p_send_type", temp_type); //p_send_type:0-갱신  1-신규

    wwwform.AddField("p_device_id", GlobalVars.Gaccount_id);
    wwwform.AddField("p_score", GlobalVars.Guser_score_List[0].p_score);
    wwwform.AddField("p_gold_medal", GlobalVars.Guser_gold_medal);
    wwwform.AddField("p_item1_use_cnt", GlobalVars.Guser_score_List[0].p_item1_use_cnt);
    wwwform.AddField("p_item2_use_cnt", GlobalVars.Guser_score_List[0].p_item2_use_cnt);
    wwwform.AddField("p_item3_use_cnt", GlobalVars.Guser_score_List[0].p_item3_use_cnt);
    wwwform.AddField("p_hit", GlobalVars.Guser_score_List[0].p_hit);
    wwwform.AddField("p_maxsum", GlobalVars.Guser_score_List[0].p_maxsum);
    wwwform.AddField("p_gametime", GlobalVars.Guser_score_List[0].p_gametime);
    wwwform.AddField("p_game_ver", GlobalVars.Guser_score_List[0].p_game_ver);
    wwwform.AddField("p_score_date", GlobalVars.Guser_score_List[0].p_ndate_value);
    wwwform.AddField("p_device_type", GlobalVars.Gdevice_type);
    GlobalVars.Http_Status = GlobalVars.Data_Score_Reg; //최종 점수 등록
    GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "rank_reg.php", wwwform, false);

  }

  //============================================================
  //월드랭킹-월간순위 점수 가져오기
  //============================================================
  public void World_Rank_List_Http()
  {
    // Opens the rank tab and empties both the global list and the shown rows before sending, so
    // old rows disappear while the reply is pending. The list fetches pass request type 0 and no
    // form.
    WorldRank_Scr.instance.Rank_Tap_Btn_Open();

    GlobalVars.Gworld_rank_List.Clear();
    Rank_Manager.instance.Initialize();

    GlobalVars.Http_Status = GlobalVars.Data_World_Rank_List; //월드랭킹 리스트
    GameMgr.instance.GetHttpRequest_Data(0, GlobalVars.Gweburl + "world_rank_list.php", null, false);
  }

  //============================================================
  //사용자항목 중 한개만 가져오기 - 월간순위
  //============================================================
  public void World_My_Rank_Http()
  {
    // Clears the stored values and labels and hides the picture, so nothing from the previous
    // reply shows while this one loads.
    world_my_rank_p_rank = string.Empty;
    world_my_rank_p_nick = string.Empty;
    world_my_rank_p_score = string.Empty;
    world_my_rank_p_image_small = string.Empty;

    PrefabRoot.transform.FindChild("World_Rank").transform.FindChild("Rank_Month").FindChild("My_Rank").FindChild("Rank_Label1").GetComponent<UILabel>().text = string.Empty;
    PrefabRoot.transform.FindChild("World_Rank").transform.FindChild("Rank_Month").FindChild("My_Rank").FindChild("Rank_Label2").GetComponent<UILabel>().text = string.Empty;
    PrefabRoot.transform.FindChild("World_Rank").transform.FindChild("Rank_Month").FindChild("My_Rank").FindChild("Rank_Label3").GetComponent<UILabel>().text = string.Empty;
    PrefabRoot.transform.FindChild("World_Rank").transform.FindChild("Rank_Month").FindChild("My_Rank").FindChild("Image_Texture").gameObject.SetActive(false);

    WWWForm wwwform = new WWWForm();
    wwwform.AddField("p_device_id", GlobalVars.Gaccount_id);
    GlobalVars.Http_Status = GlobalVars.Data_World_My_Rank; //나의 월간순위
    GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "world_my_rank.php", wwwform, false);
  }

  //============================================================
  //월드랭킹-명예의 전당 만들기
  //============================================================
  public void World_Fame_List_Http()
  {
    // Same pattern as the rank list: switch tab, empty the list, re-initialize the manager, then
    // send.
    WorldRank_Scr.instance.Month_Fame_Tap_Btn_Open();

    GlobalVars.Gworld_fame_List.Clear();
    Fame_Manager.instance.Initialize();

    GlobalVars.Http_Status = GlobalVars.Data_World_Fame_List; //월드랭킹-명예의 전당 만들기
    GameMgr.instance.GetHttpRequest_Data(0, GlobalVars.Gweburl + "world_fame_list.php", null, false);
  }

  //============================================================
  //베스트 리스트 업데이트
  //============================================================
  public void World_Best_List_Http()
  {
    // Unlike the rank and fame lists, no tab is opened here; only the list and its manager are
    // reset before sending.
    GlobalVars.Gworld_best_List.Clear();
    Best_Manager.instance.Initialize();

    GlobalVars.Http_Status = GlobalVars.Data_World_Best_List; //월드랭킹 베스트 리스트
    GameMgr.instance.GetHttpRequest_Data(0, GlobalVars.Gweburl + "world_best_list.php", null, false);
  }

  //============================================================
  //HELP 리스트 업데이트
  //============================================================
  public void World_Help_Http()
  {
    // Empties the help list and its manager. The reply is then filtered by game type and device
    // type in the success handler.
    GlobalVars.Gworld_adv_List.Clear();
    Help_Manager.instance.Initialize();

    GlobalVars.Http_Status = GlobalVars.Data_World_Help_List; //월드랭킹 Help 리스트
    GameMgr.instance.GetHttpRequest_Data(0, GlobalVars.Gweburl + "world_adv_list.php", null, false);
  }


  //============================================================
  //업데이트 처리하기
  //============================================================
  public void Rank_Center_Update_Run()
  {
    // p_store_url is filled only by a login reply for device type 0 or 1, so otherwise this opens
    // an empty string.
    Application.OpenURL(p_store_url);
  }

  //============================================================
  //프로필 이미지 삽입
  //============================================================
  public void Profile_Image_Load()
  {
    // Uses the small image path from the last login reply or picture upload.
    string temp_profile_url = p_image_small;
    //이미지를 삭제한 후 다시 삽입하기 위해서

    //프로필 사진
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Pic_Btn").FindChild("background").GetComponent<UITexture>().mainTexture = null;

    // The texture is nulled first so an old picture does not stay while the new one downloads. An
    // empty or null path shows the default resource instead of downloading.
    if (temp_profile_url != string.Empty && temp_profile_url != null)
    {
      // The coroutine is started on this component, so it stops if this GameObject is deactivated
      // or destroyed. Load_GetTexture gets the full URL, the index 3577 and Profile_Picture_Show
      // as its callback.
      StartCoroutine(GameMgr.instance.Load_GetTexture(GlobalVars.Gweburl_upload_url + temp_profile_url, 3577, Profile_Picture_Show));
    }
    else
    {
      Profile_Picture_Del();
    }
  }

  //============================================================
  //프로필 이미지 보여주기
  //============================================================
  public void Profile_Picture_Show(Texture2D texture, int index_num)
  {
    // Ignores a null texture and any index other than 3577, leaving whatever the button already
    // shows.
    if (texture != null && index_num == 3577)
    {
      //프로필 사진
      PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Pic_Btn").FindChild("background").GetComponent<UITexture>().mainTexture = texture;
    }
  }

  //============================================================
  //프로필 이미지 삭제
  //============================================================
  public void Profile_Picture_Del()
  {
    //프로필 사진
    PrefabRoot.transform.FindChild("World_Rank").FindChild("Rank_Center").FindChild("Profile_Pic_Btn").FindChild("background").GetComponent<UITexture>().mainTexture = Resources.Load("Noimage/world_center_pic", typeof(Texture2D)) as Texture;
  }

  //============================================================
  //월드 랭킹 이미지 삽입
  //============================================================
  public void My_Rank_Image_Load()
  {
    string temp_profile_url = world_my_rank_p_image_small;
    //이미지를 삭제한 후 다시 삽입하기 위해서

    //나의 순위 사진
    PrefabRoot.transform.FindChild("World_Rank").transform.FindChild("Rank_Month").FindChild("My_Rank").FindChild("Image_Texture").GetComponent<UITexture>().mainTexture = null;

    // Same pattern as Profile_Image_Load, but for the my-rank picture and with its own default
    // resource.
    if (temp_profile_url != string.Empty && temp_profile_url != null)
    {
      StartCoroutine(GameMgr.instance.Load_GetTexture(GlobalVars.Gweburl_upload_url + temp_profile_url, 3577, My_Rank_LoadImage));
    }
    else
    {
      PrefabRoot.transform.FindChild("World_Rank").transform.FindChild("Rank_Month").FindChild("My_Rank").FindChild("Image_Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Noimage/world_pic1", typeof(Texture2D)) as Texture;
    }
  }

  //============================================================
  //나의 순위 이미지 보여주기
  //============================================================
  public void My_Rank_LoadImage(Texture2D texture, int index_num)
  {
    // Both loaders pass the same index 3577, so this test does not tell the two downloads apart;
    // each download is routed by the callback it was given.
    if (texture != null && index_num == 3577)
    {
      //나의 순위 사진
      PrefabRoot.transform.FindChild("World_Rank").transform.FindChild("Rank_Month").FindChild("My_Rank").FindChild("Image_Texture").GetComponent<UITexture>().mainTexture = texture;
    }
  }
}
