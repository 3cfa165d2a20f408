/*
 * Runs the main menu of a Unity game on Android. It switches menu panels, plays menu music and
 * effect sounds, runs a medal shop and a medal exchange, and fronts banner, interstitial, rewarded
 * and offer-wall ads, native dialogs and picture upload. Most open handlers follow one pattern:
 * GameMgr.gamesave_information reloads saved values into GlobalVars, a back-key code is inserted,
 * and panels under PrefabMain are toggled by child name. Medal counts live in GlobalVars and are
 * written straight to PlayerPrefs, and each medal change made here runs between a
 * Hack_Prevent_Medal_Chk check and a Hack_Prevent_Medal_Make call. Update polls the screen shape
 * each frame to swap between the landscape menu and the portrait ranking view, and polls
 * GameHttpResult_Scr for request results.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

using Prime31;

using System;

public class GameMain_Scr : MonoBehaviour {

	//GameMain_Scr Singleton
	static GameMain_Scr s_Instance = null;    
   	/// <summary>
   	/// Lazy singleton: returns the cached instance, else the first GameMain_Scr found in the scene,
   	/// else a new GameObject named "GameMain_Scr" with this component added to it.
   	/// </summary>
   	public static GameMain_Scr instance   
   	{
		get
		{
			if( s_Instance == null )
			{
                //Find For GameManage Object
				s_Instance = (GameMain_Scr)FindObjectOfType( typeof(GameMain_Scr) );
			}
 
			if( s_Instance == null )
			{
                //Sceen No Access GameManage Object
                //Object Create In InGame assets -> scripts
				GameObject container = new GameObject( "GameMain_Scr" );
				s_Instance = (GameMain_Scr) container.AddComponent( typeof(GameMain_Scr) );
			}   
			return s_Instance;       
		}       
	}

    //Unity Quit Function
    void OnApplicationQuit()
    {
        // Clears the cached reference on quit, so the getter searches the scene again if it is
        // called afterwards.
        s_Instance = null;
    }    
    //<--

    //child Component Load Wait
    public GameObject PrefabRoot;
    /// <summary>
    /// Root of the menu panels ("Main_Menu", "Game_Start", "Game_Info", "Game_Help"), which are
    /// looked up by child name throughout; renaming a child in the prefab makes those FindChild
    /// lookups return null.
    /// </summary>
    public GameObject PrefabMain;
	
	/// <summary>
	/// Last values passed to OnApplicationPause and OnApplicationFocus.
	/// </summary>
	private bool pause_state;
	private bool focus_state;
	
	/// <summary>
	/// Menu music, chosen by GlobalVars.Gmain_sound_num 1 to 9 in Main_Sound_On.
	/// </summary>
	public AudioClip MainSori1;
	public AudioClip MainSori2;
	public AudioClip MainSori3;
	public AudioClip MainSori4;
	public AudioClip MainSori5;	
	public AudioClip MainSori6;
	public AudioClip MainSori7;
	public AudioClip MainSori8;
	public AudioClip MainSori9;
	/// <summary>
	/// Effect clips for Nmart_Sound_On codes 1 to 6, in the order NmartItem1, NmartItem2,
	/// NmartItem3, NmartGold, SystemSori1, SystemSori2.
	/// </summary>
	public AudioClip NmartItem1;
	public AudioClip NmartItem2;
	public AudioClip NmartItem3;
	public AudioClip NmartGold;
	public AudioClip SystemSori1;
	public AudioClip SystemSori2;
	/// <summary>
	/// One shared generator for the menu music picks and the rewarded prize draw.
	/// </summary>
	private System.Random Rand_Num = new System.Random();

	/// <summary>
	/// AdMob unit ids; the banner id goes to createBanner and the interstitial id to
	/// requestInterstitial.
	/// </summary>
	protected string admob_banner_id = "ca-app-pub-0000000000000000/0000000000";
	protected string admob_interstitial_id = "ca-app-pub-0000000000000000/0000000001";
	protected string admob_reward_id = "ca-app-pub-0000000000000000/0000000002";
	
	/// <summary>
	/// Gold won in the last rewarded draw; User_Bronze_Medal_Reward also reads it as a bronze
	/// amount.
	/// </summary>
	public int game_prize_value;
	/// <summary>
	/// Companion values for game_prize_value: User_Bronze_Medal_Reward pays only when
	/// game_prize_value equals twice the first and four times the second, so a prize of 20 needs 10
	/// and 5.
	/// </summary>
	public float hack_prevent_prize_value5;
	public float hack_prevent_prize_value25;
	public int game_interstitial_cnt;
	
	/// <summary>
	/// Item chosen in the shop panel: 0 after Nmart_init, and 1 to 4 as set by the Nmart_ItemN_Btn
	/// handlers.
	/// </summary>
	protected int nmart_item_choice_cnt;
	
	/// <summary>
	/// Selects what HandleShowResult pays when a rewarded video finishes: 1 gives one gold medal, 2
	/// runs the prize draw, and any other value pays nothing.
	/// </summary>
	public int unity_ads_cmd;
	public bool tnkad_exit_prepare_chk;

    //Unity Awake Function
    void Awake ()
    {
     	// With Portrait_Chk true and Landscape_Chk false, the first Update that sees a
     	// wider-than-tall screen activates Game_Main, and the portrait branch stays idle until
     	// WorldRank_Btn_Open clears Portrait_Chk.
     	GameMgr.instance.System_Landscape_Chk = false;
	   	GameMgr.instance.System_Portrait_Chk = true;
	   	
		GameMgr.instance.System_Orientation_LandscapeLeft();
		// Back-key code 0 marks the main menu; the buttons below insert 2 (game), 4 (info), 5
		// (ranking) and 6 (help).
		GameMgr.instance.System_Backkey_insert(0);
	  	GameMgr.instance.gamesave_information();
	
        // Preloads an interstitial so that Interstitial_Display can find one ready later.
        Interstitial_Request();
     
     	Alert_Dialog_Theme(0);
    }
	//<--

    //Unity Start Function
    void Start()
    {
	   // Reloads saved values again before Main_Sound_On reads GlobalVars.Gmain_sound_num.
	   GameMgr.instance.gamesave_information();
	   Main_Sound_On();
    }
    //<-- 
	
    //Unity Update Function
	void Update ()
	{
		// Back-key handling runs first each frame and uses the codes that the button handlers
		// insert.
		GameMgr.instance.System_Backkey();
	
		// Each branch fires once per switch. Its flag is set true at the end, and only
		// WorldRank_Btn_Open or WorldRank_Btn_Close clears it again, so the panel swap and the
		// ranking login don't repeat every frame.
		if( GameMgr.instance.System_Landscape_Chk == false && Screen.width > Screen.height  )
		{
			GameMgr.instance.System_Orientation_LandscapeLeft();
			
			// PrefabRoot holds the landscape "Game_Main" view and the portrait "World_Rank" view,
			// and exactly one of them is left active here.
			PrefabRoot.transform.FindChild("Game_Main").gameObject.SetActive(true);
			PrefabRoot.transform.FindChild("World_Rank").gameObject.SetActive(false);
			
			GameMgr.instance.System_Landscape_Chk = true;
	    }
	    
	    if( GameMgr.instance.System_Portrait_Chk == false && Screen.width < Screen.height  )
	    {
	    	GameMgr.instance.System_Orientation_Portrait();
	
		    PrefabRoot.transform.FindChild("Game_Main").gameObject.SetActive(false);
		    PrefabRoot.transform.FindChild("World_Rank").gameObject.SetActive(true);
		    
		    // The ranking login starts only once the screen actually reports portrait, not when
		    // the button is pressed.
		    GameHttpResult_Scr.instance.Rank_Center_Login_Http(); 
			GameMgr.instance.System_Portrait_Chk = true;   		
	    }
	    
        // Polled every frame; the result handling itself lives in GameHttpResult_Scr.
        GameHttpResult_Scr.instance.Http_Result_Success();
        GameHttpResult_Scr.instance.Http_Result_Fail();
	}
    //<--
	
	public void Init_Main_Sori_Scene()
	{
		// Hides all nine speech balloons and the extra sprite, so Main_Sound_On can then show only
		// the one that matches the track.
		PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label1").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label2").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label3").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label4").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label5").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label6").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label7").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label8").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label9").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Main_Menu").FindChild("Mulgogi_Sprite").gameObject.SetActive(false);
	}
	
	public void Main_Sound_On()
	{
		// Stops any current clip first, because music and effects all go through the AudioSource
		// that GetComponent returns.
		if( GetComponent<AudioSource>().isPlaying )
		{
		    GetComponent<AudioSource>().Stop();
		}	
			
		Init_Main_Sori_Scene();	
			
		// Track N shows Balloon_LabelN and plays MainSoriN at volume 0.7, except tracks 5 and 9,
		// which play at 0.5; track 9 also shows Mulgogi_Sprite. Any other value leaves every
		// balloon hidden and nothing playing.
		switch(GlobalVars.Gmain_sound_num)
		{
			case 1:
			PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label1").gameObject.SetActive(true);
			GetComponent<AudioSource>().clip = MainSori1;
			GetComponent<AudioSource>().volume = 0.7f;
			GetComponent<AudioSource>().Play ();
				break;
			case 2:
			PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label2").gameObject.SetActive(true);
			GetComponent<AudioSource>().clip = MainSori2;
			GetComponent<AudioSource>().volume = 0.7f;
			GetComponent<AudioSource>().Play ();
				break;
			case 3:
			PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label3").gameObject.SetActive(true);
			GetComponent<AudioSource>().clip = MainSori3;
			GetComponent<AudioSource>().volume = 0.7f;
			GetComponent<AudioSource>().Play ();
				break;
			case 4:
			PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label4").gameObject.SetActive(true);
			GetComponent<AudioSource>().clip = MainSori4;
			GetComponent<AudioSource>().volume = 0.7f;
			GetComponent<AudioSource>().Play ();
				break;
			case 5:
			PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label5").gameObject.SetActive(true);
			GetComponent<AudioSource>().clip = MainSori5;
			GetComponent<AudioSource>().volume = 0.5f;
			GetComponent<AudioSource>().Play ();
				break;
			case 6:
			PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label6").gameObject.SetActive(true);
			GetComponent<AudioSource>().clip = MainSori6;
			GetComponent<AudioSource>().volume = 0.7f;
			GetComponent<AudioSource>().Play ();
				break;
			case 7:
			PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label7").gameObject.SetActive(true);
			GetComponent<AudioSource>().clip = MainSori7;
			GetComponent<AudioSource>().volume = 0.7f;
			GetComponent<AudioSource>().Play ();
				break;
			case 8:
			PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label8").gameObject.SetActive(true);
			GetComponent<AudioSource>().clip = MainSori8;
			GetComponent<AudioSource>().volume = 0.7f;
			GetComponent<AudioSource>().Play ();
				break;
		    case 9:
			PrefabMain.transform.FindChild("Main_Menu").FindChild("Balloon_Label9").gameObject.SetActive(true);
			PrefabMain.transform.FindChild("Main_Menu").FindChild("Mulgogi_Sprite").gameObject.SetActive(true);
			GetComponent<AudioSource>().clip = MainSori9;
			GetComponent<AudioSource>().volume = 0.5f;
			GetComponent<AudioSource>().Play ();
				break;		
			default:
				break;
		}


	}
	
	public void Nmart_Sound_On(int temp_cnt)
	{
		// Effects use the same AudioSource as the music, so playing one stops the menu track; a
		// code outside 1 to 6 only stops playback.
		if( GetComponent<AudioSource>().isPlaying )
		{
		    GetComponent<AudioSource>().Stop();
		}	

		switch(temp_cnt)
		{
			case 1:
			GetComponent<AudioSource>().clip = NmartItem1;
			GetComponent<AudioSource>().volume = 0.7f;
			GetComponent<AudioSource>().Play ();
				break;
			case 2:
			GetComponent<AudioSource>().clip = NmartItem2;
			GetComponent<AudioSource>().volume = 1.0f;
			GetComponent<AudioSource>().Play ();
				break;
			case 3:
			GetComponent<AudioSource>().clip = NmartItem3;
			GetComponent<AudioSource>().volume = 0.7f;
			GetComponent<AudioSource>().Play ();
				break;
			case 4:
			GetComponent<AudioSource>().clip = NmartGold;
			GetComponent<AudioSource>().volume = 1.0f;
			GetComponent<AudioSource>().Play ();
				break;
			case 5:
			GetComponent<AudioSource>().clip = SystemSori1;
			GetComponent<AudioSource>().volume = 1.0f;
			GetComponent<AudioSource>().Play ();
				break;	
			case 6:
			GetComponent<AudioSource>().clip = SystemSori2;
			GetComponent<AudioSource>().volume = 1.0f;
			GetComponent<AudioSource>().Play ();
				break;			
			default:
				break;
		}
	}

	public void Sound_Off()
	{
		if( GetComponent<AudioSource>().isPlaying )
		{
		    GetComponent<AudioSource>().Stop();
		}	
	}
	
	//start button
	public void Start_Btn_Open()
	{
		GameMgr.instance.gamesave_information();
		GameMgr.instance.System_Backkey_insert(2);
		
		// Code 5 (SystemSori1) serves as the button click sound throughout this class.
		Nmart_Sound_On(5);
		PrefabMain.transform.FindChild("Main_Menu").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Game_Start").gameObject.SetActive(true);
		
		// Next(1, 6) returns 1 to 5, so track 2 is picked one time in five and track 3 otherwise;
		// the pick plays when Start_Btn_Close calls Main_Sound_On. Unlike the other open buttons,
		// this one also replaces track 9.
		if( Rand_Num.Next(1, 6) == 5 ) {
			GlobalVars.Gmain_sound_num = 2;
		} else {
			GlobalVars.Gmain_sound_num = 3;
		}
		
		GamePlay_Scr.instance.GameStart();
	}
	
	public void Start_Btn_Close()
	{
		// Stops gameplay effects, resets the play scene to READY, returns to the menu with its
		// music, and then removes the game-screen banner.
		GamePlay_Scr.instance.Effect_Sound_Off();
		
		GameMgr.instance.System_Backkey_delete();
		
		// GAME_STATUS is set to READY before GamePlay_Scene_Init runs, in the same order as in
		// GameScore_Info_Btn and GameScore_Restart_Btn.
		GlobalVars.GAME_STATUS = GlobalVars.READY;
		GamePlay_Scr.instance.GamePlay_Scene_Init();
		PrefabMain.transform.FindChild("Main_Menu").gameObject.SetActive(true);
		PrefabMain.transform.FindChild("Game_Start").gameObject.SetActive(false);
		Main_Sound_On();
		Banner_Destroy();
	}
	
	//System_Info button
	public void GameInfo_Btn_Open()
	{  
		GameMgr.instance.gamesave_information();
		GameMgr.instance.System_Backkey_insert(4);
		
		Nmart_Sound_On(5);
		// Fills and selects the info tab before the panel is shown, so the screen always opens on
		// info rather than the shop.
		Info_Tap_Btn_Open();
		PrefabMain.transform.FindChild("Main_Menu").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Game_Info").gameObject.SetActive(true);
		
		// Track 9 is kept once it is chosen; otherwise track 4 comes up one time in five and track
		// 8 otherwise.
		if(GlobalVars.Gmain_sound_num != 9 )
		{
			if( Rand_Num.Next(1, 6) == 5 ) {
				GlobalVars.Gmain_sound_num = 4;
			} else  {
				GlobalVars.Gmain_sound_num = 8;
			}
		}
	}
	
	public void GameInfo_Btn_Close()
	{  
		GameMgr.instance.System_Backkey_delete();
		
		PrefabMain.transform.FindChild("Main_Menu").gameObject.SetActive(true);
		PrefabMain.transform.FindChild("Game_Info").gameObject.SetActive(false);
		Main_Sound_On();
	}
	
	//World_Ranked button
	public void WorldRank_Btn_Open()
	{  
		GameMgr.instance.gamesave_information();
		GameMgr.instance.System_Backkey_insert(5);
		
		Nmart_Sound_On(5);		

		// Only forces portrait and arms the portrait flag; Update does the panel swap and the
		// ranking login once the screen reports portrait.
		Screen.orientation = ScreenOrientation.Portrait;
		
		GameMgr.instance.System_Landscape_Chk = true;
		GameMgr.instance.System_Portrait_Chk = false;
		
		if(GlobalVars.Gmain_sound_num != 9 )
		{
			// Track 5 plays for the ranking screen unless track 9 is set.
			GlobalVars.Gmain_sound_num = 5;
		}
	}
	
	public void WorldRank_Btn_Close()
	{ 
		GameMgr.instance.System_Backkey_delete();
		
		// Clearing Landscape_Chk lets Update reactivate Game_Main once the screen is wider than
		// tall again.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		GameMgr.instance.System_Landscape_Chk = false;
		GameMgr.instance.System_Portrait_Chk = true;
		
		Main_Sound_On();
	}
	
	//System_Help button
	public void Help_Btn_Open()
	{ 
		GameMgr.instance.gamesave_information();
		GameMgr.instance.System_Backkey_insert(6);
		
		Nmart_Sound_On(5);
		PrefabMain.transform.FindChild("Main_Menu").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Game_Help").gameObject.SetActive(true);
		
		if(GlobalVars.Gmain_sound_num != 9 )
		{
			// Unless track 9 is set, track 7 comes up one time in five and track 6 otherwise.
			if( Rand_Num.Next(1, 6) == 5 ) {
				GlobalVars.Gmain_sound_num = 7;
			} else  {
				GlobalVars.Gmain_sound_num = 6;
			}
		}
	}
	
	public void Help_Btn_Close()
	{ 
		GameMgr.instance.System_Backkey_delete();
		
		PrefabMain.transform.FindChild("Main_Menu").gameObject.SetActive(true);
		PrefabMain.transform.FindChild("Game_Help").gameObject.SetActive(false);
		Main_Sound_On();
	}
	
	//Game_Score_Info_button
	public void GameScore_Info_Btn()
	{  
		// Swaps the back-key code from 2 (game) to 4 (info), because this leaves the game screen
		// straight for the info screen.
		GameMgr.instance.System_Backkey_delete();
		GameMgr.instance.System_Backkey_insert(4);
		
		GlobalVars.GAME_STATUS = GlobalVars.READY;
		GamePlay_Scr.instance.GamePlay_Scene_Init();
		Info_Tap_Btn_Open();
		PrefabMain.transform.FindChild("Game_Start").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Game_Info").gameObject.SetActive(true);
		Banner_Destroy();	
	}
	
	//Game_Score_Restart_Btn
	public void GameScore_Restart_Btn()
	{  
		GameMgr.instance.System_Backkey_delete();
		GameMgr.instance.System_Backkey_insert(2);
		
		GlobalVars.GAME_STATUS = GlobalVars.READY;
		// Resets and starts a new round without passing through the menu, with the back-key code
		// set back to 2.
		GamePlay_Scr.instance.GamePlay_Scene_Init();
		GamePlay_Scr.instance.GameStart();	
		Banner_Destroy();
	}


	public void Info_Tap_Btn_Open()
	{	
		Game_Info_Label_Load1();

		// The tabs work by position: the active panel sits at (0, 0) and the other one is parked
		// at (0, -2).
		PrefabMain.transform.FindChild("Game_Info").FindChild("Info").gameObject.transform.position = new Vector2(0, 0);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").gameObject.transform.position = new Vector2(0, -2);
		Nmart_init();

		// Disabling the active tab's collider keeps it from being pressed again, and the other
		// tab's collider is enabled so the user can switch.
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Info_Btn").GetComponent<BoxCollider2D>().enabled = false;
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Nmart_Btn").GetComponent<BoxCollider2D>().enabled = true;
		
		// background and label1 make up the selected tab style, and label2 the unselected style.
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Info_Btn").FindChild("background").gameObject.SetActive(true);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Info_Btn").FindChild("label1").gameObject.SetActive(true);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Info_Btn").FindChild("label2").gameObject.SetActive(false);
		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Nmart_Btn").FindChild("background").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Nmart_Btn").FindChild("label1").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Nmart_Btn").FindChild("label2").gameObject.SetActive(true);
	}
	
	public void Nmart_Tap_Btn_Open()
	{	
		Game_Info_Label_Load2();
		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Info").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").gameObject.transform.position = new Vector2(0, 0);
		// Nmart_init parks Init_Label, so it has to run before Init_Label is moved back to (0, 0)
		// just below.
		Nmart_init();
		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Init_Label").gameObject.transform.position = new Vector2(0, 0);
		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Info_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Nmart_Btn").GetComponent<BoxCollider2D>().enabled = false;
		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Info_Btn").FindChild("background").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Info_Btn").FindChild("label1").gameObject.SetActive(false);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Info_Btn").FindChild("label2").gameObject.SetActive(true);
		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Nmart_Btn").FindChild("background").gameObject.SetActive(true);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Nmart_Btn").FindChild("label1").gameObject.SetActive(true);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Tap_Nmart_Btn").FindChild("label2").gameObject.SetActive(false);	
	}	
	
	public void Game_Info_Label_Load1()
	{
		// Both tabs show the three medal counts; Load1 adds the best score, and Load2 adds the
		// three item counts.
		PrefabMain.transform.FindChild("Game_Info").FindChild("Medal_Label1").GetComponent<UILabel>().text = ( "" + GlobalVars.Guser_bronze_medal );
		PrefabMain.transform.FindChild("Game_Info").FindChild("Medal_Label2").GetComponent<UILabel>().text = ( "" + GlobalVars.Guser_silver_medal );
		PrefabMain.transform.FindChild("Game_Info").FindChild("Medal_Label3").GetComponent<UILabel>().text = ( "" + GlobalVars.Guser_gold_medal );

		PrefabMain.transform.FindChild("Game_Info").FindChild("Info").FindChild("Info_Score_Label").GetComponent<UILabel>().text = ( "" + GlobalVars.Guser_best_score );
	}
	
	public void Game_Info_Label_Load2()
	{	
		PrefabMain.transform.FindChild("Game_Info").FindChild("Medal_Label1").GetComponent<UILabel>().text = ( "" + GlobalVars.Guser_bronze_medal );
		PrefabMain.transform.FindChild("Game_Info").FindChild("Medal_Label2").GetComponent<UILabel>().text = ( "" + GlobalVars.Guser_silver_medal );
		PrefabMain.transform.FindChild("Game_Info").FindChild("Medal_Label3").GetComponent<UILabel>().text = ( "" + GlobalVars.Guser_gold_medal );
		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Transparent_Num_Label").GetComponent<UILabel>().text = ( "" + GlobalVars.Guser_item1_cnt );
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Palddo_Num_Label").GetComponent<UILabel>().text = ( "" + GlobalVars.Guser_item2_cnt );
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Medication_Num_Label").GetComponent<UILabel>().text = ( "" + GlobalVars.Guser_item3_cnt );
	}
	
	/// <summary>
	/// Exchanges medals upward at five to one. Whole groups of five bronze become silver, then
	/// whole groups of five silver become gold, so silver made in the first step can carry on to
	/// gold. Example: 12 bronze, 3 silver and 0 gold give silver 3+2=5 and bronze 12-10=2, then
	/// gold 1 and silver 0.
	/// </summary>
	public void Medal_Order_Btn()
	{
		int temp_gold_medal = 0;
		int temp_silver_medal = 0;
		int temp_bronze_medal = 0;
	
		GameMgr.instance.gamesave_information();

    	// Counts taken before the exchange; they are compared afterwards to choose between the
    	// success popup and the nothing-to-exchange popup, with their sounds.
    	temp_gold_medal = GlobalVars.Guser_gold_medal;
	    temp_silver_medal = GlobalVars.Guser_silver_medal;
    	temp_bronze_medal = GlobalVars.Guser_bronze_medal;

		// When the check reports true, no exchange happens: Hack_Prevent_Medal_Init runs and the
		// labels and a popup are refreshed instead.
		if(!GameMgr.instance.Hack_Prevent_Medal_Chk())
		{		
			if(GlobalVars.Guser_bronze_medal > 0)
			{
				GlobalVars.Guser_silver_medal += (GlobalVars.Guser_bronze_medal / 5);
				PlayerPrefs.SetInt("User_Silver_Medal", GlobalVars.Guser_silver_medal);
				GlobalVars.Guser_bronze_medal -= ((GlobalVars.Guser_bronze_medal / 5) * 5);
				PlayerPrefs.SetInt("User_Bronze_Medal", GlobalVars.Guser_bronze_medal);
			}
		
			if(GlobalVars.Guser_silver_medal > 0)
			{
				GlobalVars.Guser_gold_medal += (GlobalVars.Guser_silver_medal / 5);
				PlayerPrefs.SetInt("User_Gold_Medal", GlobalVars.Guser_gold_medal);
				GlobalVars.Guser_silver_medal -= ((GlobalVars.Guser_silver_medal / 5) * 5);
				PlayerPrefs.SetInt("User_Silver_Medal", GlobalVars.Guser_silver_medal);
			}
	
			GameMgr.instance.Hack_Prevent_Medal_Make();		
			Game_Info_Label_Load1();
			
			if( temp_gold_medal != GlobalVars.Guser_gold_medal || temp_silver_medal != GlobalVars.Guser_silver_medal || temp_bronze_medal != GlobalVars.Guser_bronze_medal ) {
				Nmart_Sound_On(4);
				GameMgr.instance.Popup2(false, false, false, false, "메달 정리", "성공적으로 정리 되었습니다.");		
			} else {
				Nmart_Sound_On(5);
				GameMgr.instance.Popup2(false, false, false, false, "메달 정리", "더 이상 정리할 수 없습니다.");
			}				
		}
		else
		{	
			GameMgr.instance.Hack_Prevent_Medal_Init();
			
			Game_Info_Label_Load1();
			Nmart_Sound_On(4);
			GameMgr.instance.Popup2(false, false, false, false, "이상한 메달 발견!", "메달을 다시 정리 합니다.");					
		}
	}
	
	public void Info_Score_Reset_Btn()
	{ 
		// Sets Gpopup_num to 7 and opens a confirm popup; nothing is reset in this method.
		GlobalVars.Gpopup_num = 7; 
		GameMgr.instance.Popup2(false, false, true, false, "점수 리셋", "점수를 초기화 하시겠습니까?");			
	}		

	public void Info_AD_Reward_Btn()
	{		
		// Clears unity_ads_cmd, so HandleShowResult pays nothing unless the value is set again
		// before a video finishes.
		unity_ads_cmd = 0;
		GlobalVars.Gmenu_num = 2; 
		GameMgr.instance.Menu2(false, false, false, "동영상 광고", "금메달 1개 받기", "무작위 뽑기");	
	}	

	/// <summary>
	/// Resets the shop to no selection, with every description label parked at (0, -2) and every
	/// item button clickable. It also sends the account id to the offer-wall plugin.
	/// </summary>
	private void Nmart_init()
	{
		Tnk_SetUserName();
	
		nmart_item_choice_cnt = 0;
		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Init_Label").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Transparent_Label").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Palddo_Label").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Medication_Label").gameObject.transform.position = new Vector2(0, -2);		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Free_Label").gameObject.transform.position = new Vector2(0, -2);	
	
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Transparent_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Palddo_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Medication_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Free_Btn").GetComponent<BoxCollider2D>().enabled = true;		
	}
	
	/// <summary>
	/// Selecting an item shows its description, disables its own button, re-enables the others and
	/// plays that item's sound; item 4 uses the click sound 5 instead.
	/// </summary>
	public void Nmart_Item1_Btn()
	{
		nmart_item_choice_cnt = 1;
		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Init_Label").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Transparent_Label").gameObject.transform.position = new Vector2(0, 0);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Palddo_Label").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Medication_Label").gameObject.transform.position = new Vector2(0, -2);		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Free_Label").gameObject.transform.position = new Vector2(0, -2);
		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Transparent_Btn").GetComponent<BoxCollider2D>().enabled = false;
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Palddo_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Medication_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Free_Btn").GetComponent<BoxCollider2D>().enabled = true;
	
		Nmart_Sound_On(1);	
	}
	
	public void Nmart_Item2_Btn()
	{
		nmart_item_choice_cnt = 2;
		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Init_Label").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Transparent_Label").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Palddo_Label").gameObject.transform.position = new Vector2(0, 0);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Medication_Label").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Free_Label").gameObject.transform.position = new Vector2(0, -2);
		
		PrefabMain.transform.FindChild("Game_Info").gameObject.transform.FindChild("Nmart").gameObject.transform.FindChild("Transparent_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.FindChild("Game_Info").gameObject.transform.FindChild("Nmart").gameObject.transform.FindChild("Palddo_Btn").GetComponent<BoxCollider2D>().enabled = false;
		PrefabMain.transform.FindChild("Game_Info").gameObject.transform.FindChild("Nmart").gameObject.transform.FindChild("Medication_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.FindChild("Game_Info").gameObject.transform.FindChild("Nmart").gameObject.transform.FindChild("Free_Btn").GetComponent<BoxCollider2D>().enabled = true;	
	
		Nmart_Sound_On(2);	
	}
	
	public void Nmart_Item3_Btn()
	{
		nmart_item_choice_cnt = 3;
		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Init_Label").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Transparent_Label").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Palddo_Label").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Medication_Label").gameObject.transform.position = new Vector2(0, 0);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Free_Label").gameObject.transform.position = new Vector2(0, -2);
		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Transparent_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Palddo_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Medication_Btn").GetComponent<BoxCollider2D>().enabled = false;
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Free_Btn").GetComponent<BoxCollider2D>().enabled = true;	

		Nmart_Sound_On(3);		
	}
	
	public void Nmart_Item4_Btn()
	{
		nmart_item_choice_cnt = 4;
		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Init_Label").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Transparent_Label").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Palddo_Label").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Medication_Label").gameObject.transform.position = new Vector2(0, -2);
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Free_Label").gameObject.transform.position = new Vector2(0, 0);
		
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Transparent_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Palddo_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Medication_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.FindChild("Game_Info").FindChild("Nmart").FindChild("Free_Btn").GetComponent<BoxCollider2D>().enabled = false;	
		
		Nmart_Sound_On(5);
	}
	
//-----
	public void Nmart_Item1_Buy_Btn()
	{  
		// Item 1 costs 3 silver. Without that, 1 gold is taken and 2 silver are given back as
		// change, matching the five-to-one rate of Medal_Order_Btn. Example: 2 silver and 1 gold
		// become 4 silver, 0 gold and one more item 1.
		if( GetComponent<AudioSource>().isPlaying )
		{
		    GetComponent<AudioSource>().Stop();
		}	
 
		// Reloads saved counts and, if the check reports true, resets them through
		// Hack_Prevent_Medal_Init before any cost is tested.
		GameMgr.instance.gamesave_information();
	
		if(GameMgr.instance.Hack_Prevent_Medal_Chk())
		{
			GameMgr.instance.Hack_Prevent_Medal_Init();
		}	
	    
	    if(GlobalVars.Guser_silver_medal >= 3)
    	{
    		Nmart_Sound_On(4);		
			GlobalVars.Guser_silver_medal -= 3;	
		
				// Clamps at zero; the branch test has already made sure there are enough medals.
				if(GlobalVars.Guser_silver_medal <= 0)
				{
					GlobalVars.Guser_silver_medal = 0;	
				}				
						
			PlayerPrefs.SetInt("User_Silver_Medal", GlobalVars.Guser_silver_medal);
			
			GlobalVars.Guser_item1_cnt += 1;			
			PlayerPrefs.SetInt("User_Item1_Cnt", GlobalVars.Guser_item1_cnt);				
		
			GameMgr.instance.Popup2(false, false, false, false, "구매 완료", "성공적으로 구매 하였습니다.");			
		} else if(GlobalVars.Guser_gold_medal >= 1) {	
			Nmart_Sound_On(4);
			GlobalVars.Guser_gold_medal -= 1;						
				
				if(GlobalVars.Guser_gold_medal <= 0)
				{
					GlobalVars.Guser_gold_medal = 0;	
				}					
						
			PlayerPrefs.SetInt("User_Gold_Medal", GlobalVars.Guser_gold_medal);
			
			GlobalVars.Guser_silver_medal += 2;						
			PlayerPrefs.SetInt("User_Silver_Medal", GlobalVars.Guser_silver_medal);						
			
			GlobalVars.Guser_item1_cnt += 1;								
			PlayerPrefs.SetInt("User_Item1_Cnt", GlobalVars.Guser_item1_cnt);	
			
			GameMgr.instance.Popup2(false, false, false, false, "구매 완료", "성공적으로 구매 하였습니다.");				
		} else {	
			Nmart_Sound_On(5);			
			GameMgr.instance.Popup2(false, false, false, false, "구매 실패", "메달 갯수가 부족합니다.");
		}
			
		// Runs after every outcome, a failed purchase included, and then the shop labels are
		// refreshed.
		GameMgr.instance.Hack_Prevent_Medal_Make();
			
		Game_Info_Label_Load2();	
	}
	
	
	/// <summary>
	/// Item 2 costs one silver plus one gold. Failing that, it costs two gold with 4 silver given
	/// back (10 silver worth minus 6). Example: 0 silver and 3 gold become 4 silver and 1 gold.
	/// </summary>
	public void Nmart_Item2_Buy_Btn()
	{  
		if( GetComponent<AudioSource>().isPlaying )
		{
		    GetComponent<AudioSource>().Stop();
		}	
		
		GameMgr.instance.gamesave_information();	
		
		if(GameMgr.instance.Hack_Prevent_Medal_Chk())
		{
			GameMgr.instance.Hack_Prevent_Medal_Init();
		}		
		
		if(GlobalVars.Guser_silver_medal >= 1 && GlobalVars.Guser_gold_medal >= 1)
		{
			Nmart_Sound_On(4);		
			
			GlobalVars.Guser_silver_medal -= 1;	
		
				if(GlobalVars.Guser_silver_medal <= 0)
				{
					GlobalVars.Guser_silver_medal = 0;	
				}				
						
			PlayerPrefs.SetInt("User_Silver_Medal", GlobalVars.Guser_silver_medal);
		
			GlobalVars.Guser_gold_medal -= 1;
		
				if(GlobalVars.Guser_gold_medal <= 0)
				{
					GlobalVars.Guser_gold_medal = 0;	
				}				
		
			PlayerPrefs.SetInt("User_Gold_Medal", GlobalVars.Guser_gold_medal);
		
			GlobalVars.Guser_item2_cnt += 1;			
			PlayerPrefs.SetInt("User_Item2_Cnt", GlobalVars.Guser_item2_cnt);	
				
			GameMgr.instance.Popup2(false, false, false, false, "구매 완료", "성공적으로 구매 하였습니다.");		
		
		} else if(GlobalVars.Guser_gold_medal >= 2) {	
			Nmart_Sound_On(4);
			
			GlobalVars.Guser_gold_medal -= 2;	
		
				if(GlobalVars.Guser_gold_medal <= 0)
				{
					GlobalVars.Guser_gold_medal = 0;	
				}					
		
			PlayerPrefs.SetInt("User_Gold_Medal", GlobalVars.Guser_gold_medal);
		
			GlobalVars.Guser_silver_medal += 4;						
			PlayerPrefs.SetInt("User_Silver_Medal", GlobalVars.Guser_silver_medal);				
		
			GlobalVars.Guser_item2_cnt += 1;										
			PlayerPrefs.SetInt("User_Item2_Cnt", GlobalVars.Guser_item2_cnt);	
		
			GameMgr.instance.Popup2(false, false, false, false, "구매 완료", "성공적으로 구매 하였습니다.");		
		
		} else {	
			Nmart_Sound_On(5);			
			GameMgr.instance.Popup2(false, false, false, false, "구매 실패", "메달 갯수가 부족합니다.");
		}
		
		GameMgr.instance.Hack_Prevent_Medal_Make();
		Game_Info_Label_Load2();	
	
	}
	
	/// <summary>
	/// Item 3 costs 3 gold and has no silver alternative.
	/// </summary>
	public void Nmart_Item3_Buy_Btn()
	{  
		if( GetComponent<AudioSource>().isPlaying )
		{
		    GetComponent<AudioSource>().Stop();
		}	

		GameMgr.instance.gamesave_information();	

		if(GameMgr.instance.Hack_Prevent_Medal_Chk())
		{
			GameMgr.instance.Hack_Prevent_Medal_Init();
		}			
		
		if(GlobalVars.Guser_gold_medal >= 3)
		{
			Nmart_Sound_On(4);		

			GlobalVars.Guser_gold_medal -= 3;
		
				if(GlobalVars.Guser_gold_medal <= 0)
				{
					GlobalVars.Guser_gold_medal = 0;	
				}					
		
			PlayerPrefs.SetInt("User_Gold_Medal", GlobalVars.Guser_gold_medal);

			GlobalVars.Guser_item3_cnt += 1;		
			PlayerPrefs.SetInt("User_Item3_Cnt", GlobalVars.Guser_item3_cnt);						
			
			GameMgr.instance.Popup2(false, false, false, false, "구매 완료", "성공적으로 구매 하였습니다.");		
		} else {
			Nmart_Sound_On(5);		
			GameMgr.instance.Popup2(false, false, false, false, "구매 실패", "메달 갯수가 부족합니다.");	
		}
		
		GameMgr.instance.Hack_Prevent_Medal_Make();
		Game_Info_Label_Load2();	
	}	
	
	/// <summary>
	/// Opens the offer-wall ad list over a background; querying points is the separate step in
	/// Nmart_Item4_Buy_Btn2.
	/// </summary>
	public void Nmart_Item4_Buy_Btn1()
	{   
		if( GetComponent<AudioSource>().isPlaying )
		{
		    GetComponent<AudioSource>().Stop();
		}	
		
		GameMgr.instance.Background_Open(false);
		Tnk_Popup_Ad_List();
	}
	
	public void Nmart_Item4_Buy_Btn2()
	{  
		if( GetComponent<AudioSource>().isPlaying )
		{
		    GetComponent<AudioSource>().Stop();
		}	
			
		// Starts the progress bar and its 5-second timer before the points query.
		// Progress_Bar_Cancel must run before then, or tnk_timecheck reports a missing connection.
		Progress_Bar_Delayed();
		Tnk_Popup_Query_Point();
	}

	/// <summary>
	/// Adds the given gold, saves it and refreshes the shop labels, within the same check/make pair
	/// as the purchases.
	/// </summary>
	public void User_Gold_Register(int temp_gold)
	{  
		Nmart_Sound_On(4);
		
		GameMgr.instance.gamesave_information();	

		if(GameMgr.instance.Hack_Prevent_Medal_Chk())
		{
			GameMgr.instance.Hack_Prevent_Medal_Init();
		}			
		
		GlobalVars.Guser_gold_medal += temp_gold;
		PlayerPrefs.SetInt("User_Gold_Medal", GlobalVars.Guser_gold_medal);
		
		GameMgr.instance.Hack_Prevent_Medal_Make();	
			
		Game_Info_Label_Load2();	
	}
	
	public void Alert_Dialog_Theme(int temp_cnt)
	{
		// Set once in Awake, before any native dialog is shown.
		EtceteraAndroid.setAlertDialogTheme(temp_cnt);
	}
	
	public void Show_Alert1(string temp_str1, string temp_str2, string temp_str3)
	{
		EtceteraAndroid.showAlert(temp_str1, temp_str2, temp_str3);

	}
	
	public void ShowProgress_Dialog(string temp_str1, string temp_str2)
	{
		EtceteraAndroid.showProgressDialog(temp_str1, temp_str2);
	}
	
	public void HideProgress_Dialog()
	{
		EtceteraAndroid.hideProgressDialog();
	}
	
	public void ShowToast_Text(string temp_str)
	{
		EtceteraAndroid.showToast(temp_str, true);
	}

	public void Profile_Picture_Choice()
	{ 
	    // False marks the picked picture as the profile picture, and Image_Upload reads this flag.
	    GameHttpResult_Scr.instance.world_pic_upload_type = false;
		EtceteraAndroid.promptForPictureFromAlbum("albumImage.jpg");
	} 
	
	public void Profile_Picture_Del()
	{ 
		// Clears the stored upload path before the server call that drops the picture.
		GlobalVars.Gupload_pic_path = string.Empty;
		GameHttpResult_Scr.instance.Rank_Center_Profile_Pic_Http(false); 
	}
	
	public void Profile_Picture_Show()
	{
		GameMgr.instance.Popup_Picture_Open();
	
        // A non-empty p_image is fetched from the upload URL; otherwise the default world_pic.png
        // from Gweburl is shown.
        string image_path = GameHttpResult_Scr.instance.p_image;

        if(image_path != string.Empty && image_path != null) 
        {
        	StartCoroutine(GameMgr.instance.Popup_GetTexture(GlobalVars.Gweburl_upload_url + image_path, Popup_Pic_Load_Scr.instance.Popup_LoadImage));        
        } else {
        	StartCoroutine(GameMgr.instance.Popup_GetTexture(GlobalVars.Gweburl + "world_pic.png", Popup_Pic_Load_Scr.instance.Popup_LoadImage));  	    
        }
	}
	
	public void Comu_Picture_Choice()
	{ 
	    GameHttpResult_Scr.instance.world_pic_upload_type = true;     
		EtceteraAndroid.promptForPictureFromAlbum("albumImage.jpg");
	} 	
	//-->
	
	//image upload
	public void imageLoaded( string imagePath )
	{
		// Stores the picked image path, which Image_Upload then passes to texturefile_make.
		GlobalVars.Gupload_pic_path = imagePath;	
		StartCoroutine(Image_Upload());
	}

	public IEnumerator Image_Upload()
	{
	    // The progress dialog appears only for the profile-picture upload.
	    if(!GameHttpResult_Scr.instance.world_pic_upload_type) {
	  	    ShowProgress_Dialog(string.Empty, "이미지를 조정 중입니다...");	
	   	}   
	    
		// The 0.1 s wait comes between showing the dialog and making the texture file.
		yield return new WaitForSeconds(0.1f);
		
		EtceteraAndroid.texturefile_make( GlobalVars.Gupload_pic_path );

		// The profile picture is sent once its file is made; the community upload stops here.
		if(!GameHttpResult_Scr.instance.world_pic_upload_type) {
			HideProgress_Dialog();
			GameHttpResult_Scr.instance.Rank_Center_Profile_Pic_Http(true);
		}
	}
		
	void OnApplicationPause(bool pauseStatus)
	{
	    pause_state = pauseStatus;

	    if(!pause_state)
	    {   
	    }
	}
		
	void OnApplicationFocus(bool pauseStatus)
	{
	    focus_state = pauseStatus;

	    if(!focus_state && pause_state)
	    {   
	    }
	}
	
	//tnk 프로그래스 바
	public void Progress_Bar_Delayed()
	{
    	// Invoke and CancelInvoke find tnk_timecheck by its name string, so renaming that method
    	// silently stops the timeout.
    	GameMgr.instance.Progress_Bar_Open(false);
    	
		Invoke("tnk_timecheck", 5.0f);
	}	

	/// <summary>
	/// Has to be called when the awaited reply arrives within the 5 seconds; otherwise the timeout
	/// popup still appears.
	/// </summary>
	public void Progress_Bar_Cancel()
	{
    	GameMgr.instance.Progress_Bar_Close();
		
		CancelInvoke("tnk_timecheck");
	}
	
	public void tnk_timecheck()
	{
    	GameMgr.instance.Progress_Bar_Close();
		
        GameMgr.instance.Popup1(false, false, false, true, "인터넷 연결이 필요합니다.");
	}	
	

	//ADMOB
	public void Banner_Show()
	{
	    // Every ad call here does nothing while Ggame_ad_launch_chk is false. hideBanner(false)
	    // shows the banner and hideBanner(true) hides it.
	    if(GlobalVars.Ggame_ad_launch_chk) {   
		    AdMobAndroid.hideBanner(false);
	    }
	}	
	
	public void Banner_Hide()
	{
	    if(GlobalVars.Ggame_ad_launch_chk) {   
		    AdMobAndroid.hideBanner(true); 
	    }	  
	}
	
	public void Banner_Request()
	{	    
	   if(GlobalVars.Ggame_ad_launch_chk) {     
		   // Places a 320x50 banner at the bottom centre; Banner_Destroy removes it when the game
		   // screen is left.
		   AdMobAndroid.createBanner(admob_banner_id, AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomCenter);
	   }
	}	
	
	public void Banner_Destroy()
	{
	    if(GlobalVars.Ggame_ad_launch_chk) {      
	        AdMobAndroid.destroyBanner();
	    }
	} 
	
	public void Interstitial_Request()
	{
        // Requests only when no interstitial is ready, so repeated calls don't stack requests;
        // Interstitial_Display likewise shows only an ad that is ready.
        if (GlobalVars.Ggame_ad_launch_chk && !AdMobAndroid.isInterstitialReady())
        {
            AdMobAndroid.requestInterstitial(admob_interstitial_id);
        }
	}
	
	public void Interstitial_Display()
	{
        if (GlobalVars.Ggame_ad_launch_chk && AdMobAndroid.isInterstitialReady())
        {
            AdMobAndroid.displayInterstitial();
        }
	}
	
	//TNK-ADMOB
	public void Tnk_World_Center_Prepare()
	{ 
	    if(GlobalVars.Ggame_ad_launch_chk)
	    {
		    // Shows a wait dialog, then asks the plugin to prepare a portrait interstitial that
		    // reports to the object named WorldTnkHandler.
		    ShowProgress_Dialog(string.Empty, "잠시만 기다려 주세요...");	
            TnkAd.Plugin.Instance.prepareInterstitialAd("frame_portrait", "WorldTnkHandler");
		}
	}	
	
	public void Tnk_Exit_Prepare()
	{ 
	    if(GlobalVars.Ggame_ad_launch_chk)
	    {
            // Stops the music and opens the progress bar while the exit ad is prepared.
            Sound_Off();
	   
            GameMgr.instance.Progress_Bar_Open(false);
		    TnkAd.Plugin.Instance.prepareInterstitialAd("on_app_exit","ExitTnkHandler");
	    }
	} 
	
	public void Tnk_SetUserName()
	{
	    if(GlobalVars.Ggame_ad_launch_chk)
	    {
            // Uses the account id, so the offer-wall points are tied to this user.
            TnkAd.Plugin.Instance.setUserName(GlobalVars.Gaccount_id);			
		}
    }	
    
	public void Tnk_Popup_Ad_List()
	{ 
	    if(GlobalVars.Ggame_ad_launch_chk)
	    {
            TnkAd.Plugin.Instance.popupAdList("선생님 몰래 춤추기 (무료 충전소)","ItemTnkHandler");
        }
    }	

	public void Tnk_Popup_Query_Point()
	{
	    if(GlobalVars.Ggame_ad_launch_chk)
	    {
            // "item01" and the handler name are strings passed to the plugin.
            TnkAd.Plugin.Instance.withdrawPoints("item01","ItemTnkHandler");
        }
    }
   
   //Unity-Ads
   public void ShowRewardedAd()
   {
       // Both reward paths need the "rewardedVideo" placement to be ready; otherwise an alert
       // tells the user to retry later.
       if (Advertisement.IsReady("rewardedVideo"))
       {
	       if(unity_ads_cmd == 2) {   
               ShowToast_Text("금메달 추첨을 시작합니다...");   
           }
           
           // HandleShowResult receives the outcome and pays according to unity_ads_cmd.
           var options = new ShowOptions { resultCallback = HandleShowResult };
           Advertisement.Show("rewardedVideo", options);
       } else {
           Show_Alert1("광고를 준비 중이거나 없습니다.", "1. 잠시 후 다시 시도해주세요.\n2. 하루 최대 약 25번 시청 가능합니다. (24시간 후에 재 시청 가능)", "확인");	       
       }
   }
   
   public void ShowRewarded_Game()
   {
       if (Advertisement.IsReady("rewardedVideo"))
       {                 
           // Sets Gtoast_num to 2 and shows the odds toast; this method does not start the video
           // itself.
           GlobalVars.Gtoast_num = 2;  
           GameMgr.instance.Toast4(false, false, true, false, "금메달 뽑기", "필요 메달 : 금메달 1개 사용\n금메달 당첨 : 20개(8%) 7개(17%) 4개(25%) 2개(33%) 1개(17%)\n확률(성공, 한번 더, 꽝) : 33.3%");
       } else {
           Show_Alert1("광고를 준비 중이거나 없습니다.", "1. 잠시 후 다시 시도해주세요.\n2. 하루 최대 약 25번 시청 가능합니다. (24시간 후에 재 시청 가능)", "확인");	       
       }
   }   
   
   private void HandleShowResult (ShowResult result)
   {
       switch (result)
       {
       	// Finished pays the reward and clears unity_ads_cmd, Failed only clears it, and Skipped
       	// leaves it set.
       	case ShowResult.Finished:
       		if(unity_ads_cmd == 1) {      
		        User_Gold_Medal_Reward(1);    		
				Nmart_Sound_On(4);				
				Game_Info_Label_Load1();
				ShowToast_Text("금메달 1개을 얻었습니다.");        
       		} else if(unity_ads_cmd == 2) {    
                game_prize_value = 0;
                
                int prize_ran_num = 0;
                // Next(0, 12) returns 0 to 11. It pays 20 gold for 11 (1 in 12), 7 for 7 and 2, 4
                // for 8, 5 and 1, 2 for 9, 6, 3 and 0, and 1 for 10 and 4.
                prize_ran_num = Rand_Num.Next(0, 12);                
             
                 if(prize_ran_num == 11) {
                    game_prize_value = 20;
		         } else if(prize_ran_num == 10) {
		            game_prize_value = 1;
		         } else if(prize_ran_num == 9) {
		            game_prize_value = 2;
		         } else if(prize_ran_num == 8) {
		            game_prize_value = 4;
		         } else if(prize_ran_num == 7) {
		            game_prize_value = 7;
		         } else if(prize_ran_num == 6) {
		            game_prize_value = 2;
		         } else if(prize_ran_num == 5) {
		            game_prize_value = 4;
		         } else if(prize_ran_num == 4) {
		            game_prize_value = 1;
		         } else if(prize_ran_num == 3) {
		            game_prize_value = 2;
		         } else if(prize_ran_num == 2) {
		            game_prize_value = 7;
		         } else if(prize_ran_num == 1) {
		            game_prize_value = 4;
		         } else if(prize_ran_num == 0) {
		            game_prize_value = 2;
		         } else {
                    game_prize_value = 1;			         
		         }
		         
		         // Adds the prize, then plays the gold sound, refreshes the info labels and shows
		         // the amount in a toast.
		         User_Gold_Medal_Reward(game_prize_value);
      		
				Nmart_Sound_On(4);					
				Game_Info_Label_Load1();
				ShowToast_Text("금메달 " + game_prize_value + "개을 얻었습니다.");        
       		}
       		
       		unity_ads_cmd = 0;
       		break;
       	case ShowResult.Skipped:
       		break;
       	case ShowResult.Failed:
       		unity_ads_cmd = 0;
       		break;
       }
   }
   
   /// <summary>
   /// Shared gold adder for both video rewards: it reloads, checks, adds, saves and then runs
   /// Hack_Prevent_Medal_Make.
   /// </summary>
   public void User_Gold_Medal_Reward(int temp_value)
   { 
		GameMgr.instance.gamesave_information();	
		
		if(GameMgr.instance.Hack_Prevent_Medal_Chk())
		{
			GameMgr.instance.Hack_Prevent_Medal_Init();
		}			
		
		GlobalVars.Guser_gold_medal += temp_value;
		PlayerPrefs.SetInt("User_Gold_Medal", GlobalVars.Guser_gold_medal);
		
		GameMgr.instance.Hack_Prevent_Medal_Make();	
   	}
   	
   	public void User_Bronze_Medal_Reward()
   	{   
   		// Pays only when game_prize_value is nonzero and equals hack_prevent_prize_value5 * 2 and
   		// hack_prevent_prize_value25 * 4, compared as floats; otherwise nothing changes. Example:
   		// a value of 4 needs 2 and 1.
   		if(game_prize_value != 0 && game_prize_value == (hack_prevent_prize_value5*2f) && game_prize_value == (hack_prevent_prize_value25*4f))
   		{
    		GameMgr.instance.gamesave_information();	

			if(GameMgr.instance.Hack_Prevent_Medal_Chk())
			{
				GameMgr.instance.Hack_Prevent_Medal_Init();
			}			
		
			GlobalVars.Guser_bronze_medal += game_prize_value; 
			PlayerPrefs.SetInt("User_Bronze_Medal", GlobalVars.Guser_bronze_medal);
		
			GameMgr.instance.Hack_Prevent_Medal_Make();	   			
   		}
   	}
}
