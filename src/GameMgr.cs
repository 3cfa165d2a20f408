/*
 * Central singleton for this Unity game. It loads saved player values from PlayerPrefs and seeds
 * any missing keys with defaults. It guards medal counts with stored half and quarter shadow
 * values, and saves lists as JSON files near the app's data. It routes the Android back key
 * through a stack of integer codes: each window open method pushes a code, each close method pops
 * one, and System_Backkey acts on whichever code is on top. HTTP requests run one at a time as
 * coroutines that leave the raw reply and success or fail flags in public fields for callers to
 * poll, while textures are downloaded with retries into a per-url cache. Every window is an NGUI
 * prefab loaded from Resources, added under PrefabRoot and held in a field so the matching close
 * method can destroy it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using JsonFx.Json;
using SimpleJSON;

using System.IO;
using P31RestKit;

/// <summary>
/// PrefabRoot must reference the parent object before any window method runs, since every toast,
/// popup, menu, overlay and picture window is added as its child.
/// </summary>
public class GameMgr : MonoBehaviour {
#region Fields

	//========================================
	// NGUI Button 
	//========================================
	public  GameObject PrefabRoot; 
	public 	bool System_Landscape_Chk;
	public 	bool System_Portrait_Chk; 
	/// <summary>
	/// Mirrors the top entry of Save_Backkey_List; System_Backkey switches on it, and its default
	/// of 0 selects the game-main branch until the first insert.
	/// </summary>
	int Backkey_Num;

	/// <summary>
	/// True for the whole run of httpdata_send; a second request started meanwhile returns at once
	/// and is neither sent nor queued.
	/// </summary>
	bool IsProcessing; 

	/// <summary>
	/// Raw response text of the last request that finished without a network error; set back to
	/// null when a new request starts.
	/// </summary>
	public 	string 		ResultJson_Data;
	/// <summary>
	/// Copies of the last request's arguments, kept so the same request can be sent again; reset by
	/// Clear_Http_Result and refilled at the start of httpdata_send.
	/// </summary>
	public 	int 		http_retry_save_cmd;
	public 	string		http_retry_save_weburl;
	public	WWWForm 	http_retry_save_data;
	public 	bool		http_retry_save_file;
	/// <summary>
	/// Set when the reply's result field is above zero; stays false on a parse failure or a network
	/// error.
	/// </summary>
	public 	bool 		http_result_success_chk;
	/// <summary>
	/// Set when the reply's result field is zero or below; neither flag is set if the body is not
	/// parseable JSON or the request fails.
	/// </summary>
	public 	bool 		http_result_fail_chk;

	//========================================
	// GameObject
	//========================================
	GameObject temp_popup;
	/// <summary>
	/// Each of these holds only the most recently opened window of its kind, and the matching
	/// destroy or close method acts on that reference alone.
	/// </summary>
	GameObject temp_toast;
	GameObject temp_pic_choice;
	GameObject temp_picture;
	GameObject temp_menu;
	public 	GameObject temp_loding_obj; 
	public 	GameObject temp_background_obj;

	/// <summary>
	/// Design resolution used by both orientation methods to choose the UIRoot manual height.
	/// </summary>
	int aspectRatioWidth = 1280;
	int aspectRatioHeight = 720;
#endregion
#region Properties
	/// <summary>
	/// Stack of back-key codes, newest last; System_Backkey_delete never removes the bottom entry.
	/// </summary>
	List<int> 							Save_Backkey_List = new List<int>();
    /// <summary>
    /// Textures by url, filled only after a successful download and never removed here, so a url
    /// that loaded once is served from memory afterwards.
    /// </summary>
    Dictionary<string, Texture2D> 		imageCache = new Dictionary<string, Texture2D>();
    /// <summary>
    /// In-flight download per url, shared so two coroutines asking for the same url wait on one
    /// request; each entry is removed once its request finishes.
    /// </summary>
    Dictionary<string, WWW> 			requestCache = new Dictionary<string, WWW>();
#endregion
#region Init
	protected static GameMgr s_Instance = null; 	
	/// <summary>
	/// Returns the cached instance, else finds one in the scene, else creates a new GameObject
	/// named GameMgr carrying this component, so the getter never returns null.
	/// </summary>
	public static GameMgr instance { 
		get { 
			if(s_Instance == null) {
				s_Instance = FindObjectOfType(typeof(GameMgr)) as GameMgr;
			}

			if(s_Instance == null) {
				GameObject obj = new GameObject("GameMgr");
				s_Instance = obj.AddComponent(typeof(GameMgr)) as GameMgr;
			}
			return s_Instance; 
		} 
	} 
		
	/// <summary>
	/// Drops the cached reference at quit; a later access to instance repeats the find-or-create
	/// lookup.
	/// </summary>
	void OnApplicationQuit () { 
	  	s_Instance = null; 
	} 
	/// <summary>
	/// Deletes every PlayerPrefs key whenever User_device_ID exists; gamesave_information never
	/// writes that key, so after a wipe this check stays false until something sets it again.
	/// </summary>
	public void gamesave_2_04_init (){
		if (PlayerPrefs.HasKey ("User_device_ID"))
			PlayerPrefs.DeleteAll ();
	}
	/// <summary>
	/// For each key, copies the stored value into GlobalVars when it exists; when it does not, it
	/// only writes the default to PlayerPrefs and leaves the GlobalVars field unchanged, so the
	/// defaults reach GlobalVars on the next call. The medal methods below depend on this by
	/// calling it both before and after writing.
	/// </summary>
	public void gamesave_information (){ 

		if (PlayerPrefs.HasKey ("User_Account_Id"))  
			GlobalVars.Gaccount_id = PlayerPrefs.GetString("User_Account_Id"); 
		else 
			PlayerPrefs.SetString("User_Account_Id", GlobalVars.Ggame_type.ToString() + SystemInfo.deviceUniqueIdentifier );
		
		if (PlayerPrefs.HasKey ("User_Nick_Name")) 
			GlobalVars.Guser_nick_name = PlayerPrefs.GetString ("User_Nick_Name");
		else 
			PlayerPrefs.SetString ("User_Nick_Name", "");
		
		if (PlayerPrefs.HasKey ("User_Reg_Score_Chk"))  
			GlobalVars.Guser_reg_score_chk = PlayerPrefs.GetInt ("User_Reg_Score_Chk");
		else 
			PlayerPrefs.SetInt ("User_Reg_Score_Chk", 0);
		
		if (PlayerPrefs.HasKey ("User_Best_Score"))  
			GlobalVars.Guser_best_score = PlayerPrefs.GetInt ("User_Best_Score"); 
		else 
			PlayerPrefs.SetInt ("User_Best_Score", 0);
		 
		// The score list lives in a JSON file rather than in PlayerPrefs, and the _Chk key only
		// records that the file was created; if the key exists but the file does not, LoadData
		// returns null and the list becomes null.
		if (PlayerPrefs.HasKey ("User_Score_List_Chk")) 
			GlobalVars.Guser_score_List = LoadData<post_score_entry> ("User_Score_List");
		else {
            // The empty list file is written before the flag, so the flag is set only after
            // SaveData has returned without an exception.
            GlobalVars.Guser_score_List.Clear (); 
			SaveData ("User_Score_List", GlobalVars.Guser_score_List);
			PlayerPrefs.SetInt ("User_Score_List_Chk", 1);
		} 
		 
		if (PlayerPrefs.HasKey ("User_Gold_Medal"))  
			GlobalVars.Guser_gold_medal = PlayerPrefs.GetInt ("User_Gold_Medal"); 
		else 
			PlayerPrefs.SetInt ("User_Gold_Medal", 0);
		 
		if (PlayerPrefs.HasKey ("User_Silver_Medal"))  
			GlobalVars.Guser_silver_medal = PlayerPrefs.GetInt ("User_Silver_Medal"); 
		else 
			PlayerPrefs.SetInt ("User_Silver_Medal", 10);
		 
		if (PlayerPrefs.HasKey ("User_Bronze_Medal"))  
			GlobalVars.Guser_bronze_medal = PlayerPrefs.GetInt ("User_Bronze_Medal"); 
		else 
			PlayerPrefs.SetInt ("User_Bronze_Medal", 10);



		// Shadow copies of each medal count, stored as count/2 and count/4 floats. The defaults
		// match the medal defaults: gold 0 gives 0 and 0, and silver and bronze 10 give 5 and 2.5,
		// so a fresh save passes Hack_Prevent_Medal_Chk.
		if (PlayerPrefs.HasKey ("Hack_Prevent_Gold5"))  
			GlobalVars.Ghack_prevent_gold5 = PlayerPrefs.GetFloat ("Hack_Prevent_Gold5"); 
		else 
			PlayerPrefs.SetFloat ("Hack_Prevent_Gold5", 0);
		
		if (PlayerPrefs.HasKey ("Hack_Prevent_Silver5"))  
			GlobalVars.Ghack_prevent_silver5 = PlayerPrefs.GetFloat ("Hack_Prevent_Silver5"); 
		else 
			PlayerPrefs.SetFloat ("Hack_Prevent_Silver5", 5);
		
		if (PlayerPrefs.HasKey ("Hack_Prevent_Bronze5"))  
			GlobalVars.Ghack_prevent_bronze5 = PlayerPrefs.GetFloat ("Hack_Prevent_Bronze5"); 
		else 
			PlayerPrefs.SetFloat ("Hack_Prevent_Bronze5", 5);
		
		if (PlayerPrefs.HasKey ("Hack_Prevent_Gold25"))  
			GlobalVars.Ghack_prevent_gold25 = PlayerPrefs.GetFloat ("Hack_Prevent_Gold25"); 
		else 
			PlayerPrefs.SetFloat ("Hack_Prevent_Gold25", 0);
		
		if (PlayerPrefs.HasKey ("Hack_Prevent_Silver25"))  
			GlobalVars.Ghack_prevent_silver25 = PlayerPrefs.GetFloat ("Hack_Prevent_Silver25"); 
		else 
			PlayerPrefs.SetFloat ("Hack_Prevent_Silver25", 2.5f);
		
		if (PlayerPrefs.HasKey ("Hack_Prevent_Bronze25"))  
			GlobalVars.Ghack_prevent_bronze25 = PlayerPrefs.GetFloat ("Hack_Prevent_Bronze25"); 
		else 
			PlayerPrefs.SetFloat ("Hack_Prevent_Bronze25", 2.5f); 
		
		//=========================================
		
		if (PlayerPrefs.HasKey ("User_Item1_Cnt"))  
			GlobalVars.Guser_item1_cnt = PlayerPrefs.GetInt ("User_Item1_Cnt"); 
		else 
			PlayerPrefs.SetInt ("User_Item1_Cnt", 0);
		
		if (PlayerPrefs.HasKey ("User_Item2_Cnt")) 
			GlobalVars.Guser_item2_cnt = PlayerPrefs.GetInt ("User_Item2_Cnt"); 
		else 
			PlayerPrefs.SetInt ("User_Item2_Cnt", 0);
		
		if (PlayerPrefs.HasKey ("User_Item3_Cnt"))  
			GlobalVars.Guser_item3_cnt = PlayerPrefs.GetInt ("User_Item3_Cnt"); 
		else 
			PlayerPrefs.SetInt ("User_Item3_Cnt", 0);
		 
		if (PlayerPrefs.HasKey ("Hack_Prevent_Item1_Cnt"))  
			GlobalVars.Ghack_prevent_item1_cnt = PlayerPrefs.GetInt ("Hack_Prevent_Item1_Cnt"); 
		else 
			PlayerPrefs.SetInt ("Hack_Prevent_Item1_Cnt", 0);
		
		if (PlayerPrefs.HasKey ("Hack_Prevent_Item3_Cnt"))  
            GlobalVars.Ghack_prevent_item3_cnt = PlayerPrefs.GetInt ("Hack_Prevent_Item3_Cnt");  
		else 
			PlayerPrefs.SetInt ("Hack_Prevent_Item3_Cnt", 0); 
	}  

	/// <summary>
	/// Rewrites all six shadows from the current medal counts. The first gamesave_information call
	/// loads the counts, and the last one copies the new shadows into GlobalVars so
	/// Hack_Prevent_Medal_Chk sees them. A medal change that skips this call leaves the shadows
	/// stale, and the check then returns true.
	/// </summary>
	public void Hack_Prevent_Medal_Make (){
		float gold_5=0,gold_25=0,silver_5=0,silver_25=0,bronze_5=0,bronze_25=0;

		gamesave_information ();

		// The cast comes before the division so the fraction is kept: 3 gold gives 1.5 and 0.75
		// rather than 1 and 0.
		gold_5 = (float) GlobalVars.Guser_gold_medal/2;
		PlayerPrefs.SetFloat ("Hack_Prevent_Gold5", gold_5);
		
		gold_25 = (float) GlobalVars.Guser_gold_medal/4;
		PlayerPrefs.SetFloat ("Hack_Prevent_Gold25",	gold_25); 
		 
		silver_5 = (float) GlobalVars.Guser_silver_medal/2;
		PlayerPrefs.SetFloat ("Hack_Prevent_Silver5", silver_5);
		 
		silver_25 = (float) GlobalVars.Guser_silver_medal/4;
		PlayerPrefs.SetFloat ("Hack_Prevent_Silver25",	silver_25);
		 
		bronze_5 = (float) GlobalVars.Guser_bronze_medal/2;
		PlayerPrefs.SetFloat ("Hack_Prevent_Bronze5",	bronze_5);

		bronze_25 = (float) GlobalVars.Guser_bronze_medal/4;
		PlayerPrefs.SetFloat ("Hack_Prevent_Bronze25",	bronze_25);

		gamesave_information ();
	}
 
	/// <summary>
	/// Returns true if any medal count differs from twice its half shadow or four times its quarter
	/// shadow. It compares GlobalVars only, so gamesave_information must have loaded them first.
	/// Example: 10 silver with shadows 5 and 2.5 matches, while 12 silver with the same shadows
	/// returns true.
	/// </summary>
	public bool Hack_Prevent_Medal_Chk (){
		bool temp = false;

		if (GlobalVars.Guser_gold_medal != (GlobalVars.Ghack_prevent_gold5*2) 
			|| GlobalVars.Guser_gold_medal != (GlobalVars.Ghack_prevent_gold25*4) ) 
			temp = true;
		
		if (GlobalVars.Guser_silver_medal != (GlobalVars.Ghack_prevent_silver5*2) 
			|| GlobalVars.Guser_silver_medal != (GlobalVars.Ghack_prevent_silver25*4) )  
			temp = true;   
		
		if (GlobalVars.Guser_bronze_medal != (GlobalVars.Ghack_prevent_bronze5*2) 
			|| GlobalVars.Guser_bronze_medal != (GlobalVars.Ghack_prevent_bronze25*4) )  
			temp = true;  
		
		return temp;
	} 

	/// <summary>
	/// Rebuilds each medal count from its shadows when the two shadows agree (half*2 equals
	/// quarter*4), ignoring the stored count; when they disagree, the count and both shadows are
	/// zeroed. Example: silver shadows 5 and 2.5 give 10 == 10, so User_Silver_Medal becomes 10
	/// whatever it held before. The last gamesave_information reloads GlobalVars from what was
	/// written.
	/// </summary>
	public void Hack_Prevent_Medal_Init (){ 
 		gamesave_information (); 

		if (GlobalVars.Ghack_prevent_gold5*2 == GlobalVars.Ghack_prevent_gold25*4)
			PlayerPrefs.SetInt ("User_Gold_Medal", (int) (GlobalVars.Ghack_prevent_gold5*2)); 
		else {
			PlayerPrefs.SetInt ("User_Gold_Medal", 0);
			PlayerPrefs.SetFloat ("Hack_Prevent_Gold5", 0);
			PlayerPrefs.SetFloat ("Hack_Prevent_Gold25", 0);
		}
		
		 
		if (GlobalVars.Ghack_prevent_silver5*2 == GlobalVars.Ghack_prevent_silver25*4)
			PlayerPrefs.SetInt ("User_Silver_Medal", (int) (GlobalVars.Ghack_prevent_silver5*2));
		else {
			PlayerPrefs.SetInt ("User_Silver_Medal", 0);
			PlayerPrefs.SetFloat ("Hack_Prevent_Silver5", 0);
			PlayerPrefs.SetFloat ("Hack_Prevent_Silver25", 0);
		}
		
	
		if (GlobalVars.Ghack_prevent_bronze5*2 == GlobalVars.Ghack_prevent_bronze25*4)
			PlayerPrefs.SetInt ("User_Bronze_Medal", (int) (GlobalVars.Ghack_prevent_bronze5*2));
		else {
			PlayerPrefs.SetInt ("User_Bronze_Medal", 0);
			PlayerPrefs.SetFloat ("Hack_Prevent_Bronze5", 0);
			PlayerPrefs.SetFloat ("Hack_Prevent_Bronze25", 0);
		}
		
		gamesave_information (); 
	}
#endregion
#region Methods - GameMgr
	/// <summary>
	/// Pushes a code and makes it current; each window open method calls this exactly once.
	/// </summary>
	public void System_Backkey_insert(int temp_num){
		 
		Save_Backkey_List.Add(temp_num);
		Backkey_Num = temp_num;
	} 
	/// <summary>
	/// Pops the newest code unless it is the only one left, then makes the new top current. It
	/// expects at least one entry, and with a single entry it simply re-reads it.
	/// </summary>
	public void System_Backkey_delete(){
		
		if(Save_Backkey_List.Count >1)
		{
			Save_Backkey_List.RemoveAt(Save_Backkey_List.Count-1);
		}
		
		Backkey_Num = Save_Backkey_List[Save_Backkey_List.Count-1]; 
	}
	/// <summary>
	/// Android only: on the frame the Escape key is released, runs the close handler for the
	/// current top code. Input.GetKeyUp is true only in that frame, so this must be called every
	/// frame to catch it. Codes 1, 2 and 99 do nothing, which means any window that pushed 99
	/// (loaders, backgrounds and windows opened with backkey_type true) holds the back key until it
	/// is closed in code.
	/// </summary>
	public void System_Backkey (){
		 
		if (Application.platform == RuntimePlatform.Android) {
			
			if (Input.GetKeyUp (KeyCode.Escape)) { 
 				switch (Backkey_Num) {
					case 0:  // Gamemain
						// With Ggame_ad_launch_chk set, the back key on the main screen goes to
						// GameMain_Scr's exit preparation; otherwise Gpopup_num is set to 1 and a
						// Popup1 with two buttons and sound off is opened.
						if(GlobalVars.Ggame_ad_launch_chk){
							GameMain_Scr.instance.Tnk_Exit_Prepare();
						}
						else{
							GlobalVars.Gpopup_num = 1;
							instance.Popup1 (false, false, true, true,  "게임을 종료하시겠습니까?");
						}
						break;
	
					case 1:
						break;
					
					case 2:
						break; 
					
					case 3:  // Game Start
						GameMain_Scr.instance.Start_Btn_Close (); 
						break; 
					
					case 4:  // Game info
						GameMain_Scr.instance.GameInfo_Btn_Close (); 
						break; 
					
					case 5:  // Global ranking
						GameMain_Scr.instance.WorldRank_Btn_Close (); 
						break;  
					
					case 6:  // Game Help
						GameMain_Scr.instance.Help_Btn_Close ();
						break;  
					
					case 11:  // World Ranking
						WorldRank_Scr.instance.WorldRanking_Btn_Close ();
						break;  
					
					case 12:  // World Fame
						WorldRank_Scr.instance.WorldFame_Btn_Close ();
						break;  
					
					case 13:  // World Commu-List
						WorldRank_Scr.instance.World_Commu_List_Btn_Close ();
						break; 
					
					case 14:  // World Help
						WorldRank_Scr.instance.World_Help_Btn_Close ();
						break; 
					
					case 15:  // World Commu-Contents
						WorldRank_Scr.instance.World_Comu_Contents_Btn_Close ();
						break; 
					
					case 30:  // World Fame - popup
						WorldRank_Scr.instance.World_Fame_Popup_Close ();
						break; 
					
					case 31:  // World help-Popup
						WorldRank_Scr.instance.World_Help_Popup_Close ();
						break;
					
					case 70:   
						Popup_Destroy ();
						break;
					
					case 71:   
						Toast_Destroy ();
						break;
					
					case 72:  // Pic Choice
						// Closing goes through the choice window's own script, and only while a
						// choice window is held here.
						if (temp_pic_choice != null)
							Popup_Pic_Choice_Scr.instance.Close_OnClick ();
						break;
					
					case 73:  // Pic Contents
						Popup_Picture_Close ();
						break;
					
					case 74:  // Menu
						Menu_Destroy ();
						break;
					
					case 99:
						break;
				}
			}
		} 
	}
	/// <summary>
	/// Forces landscape and sets the NGUI root's manual height so the 1280x720 layout keeps its
	/// full width. On a screen narrower than 16:9 the height grows: a 1024x768 screen gives current
	/// 1.333 &lt; 1.778, so manualHeight = floor(1280 / 1.333) = 960. On 16:9 or wider it stays
	/// 720. An object named "UI Root" with a UIRoot component must exist.
	/// </summary>
	public void System_Orientation_LandscapeLeft() {
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		UIRoot root = GameObject.Find("UI Root").GetComponent<UIRoot>();
		float target = aspectRatioWidth*1f/aspectRatioHeight;
		float current = Screen.width*1f/Screen.height;

		if (target > current) {  
			int newHeight = Mathf.FloorToInt(aspectRatioWidth/current);
			root.manualHeight = newHeight; 
		}
		else {
            root.manualHeight = aspectRatioHeight; 
		} 
	} 	
	/// <summary>
	/// Same fit for portrait, with a target of 720/1280 = 0.5625. A 720x1600 screen gives current
	/// 0.45 &lt; 0.5625, so manualHeight = floor(720 / 0.45) = 1600, while a 768x1024 screen (0.75)
	/// is wider than the target and gets 1280.
	/// </summary>
	public void System_Orientation_Portrait() {
		Screen.orientation = ScreenOrientation.Portrait;
		 
		UIRoot root = GameObject.Find("UI Root").GetComponent<UIRoot>();
		float target = aspectRatioHeight*1f/aspectRatioWidth;
		float current = Screen.width*1f/Screen.height;

		if (target > current) {
			int newHeight = Mathf.FloorToInt(aspectRatioHeight/current);
			root.manualHeight = newHeight;
		}
		else {
            root.manualHeight = aspectRatioWidth;
		}
	}
	/// <summary>
	/// Builds the full path for a save file from the platform's base folder; SaveData and LoadData
	/// both resolve their files through here.
	/// </summary>
	public string pathForDocumentsFile(string filename) {
						if (Application.platform == RuntimePlatform.IPhonePlayer) {
								// On iOS, drops the last five characters of dataPath and then its
								// last path segment, and puts the file in a Documents folder
								// inside what remains.
								string path = Application.dataPath.Substring (0, Application.dataPath.Length - 5);
								path = path.Substring (0, path.LastIndexOf ('/'));
								return Path.Combine (Path.Combine (path, "Documents"), filename);
						} else if (Application.platform == RuntimePlatform.Android) {
								string path = Application.persistentDataPath;
								// On Android, the file goes in the parent folder of
								// persistentDataPath.
								path = path.Substring (0, path.LastIndexOf ('/'));
								return Path.Combine (path, filename);
						} else {
								// Elsewhere, including the editor, the file goes in the parent
								// folder of dataPath.
								string path = Application.dataPath;
								path = path.Substring (0, path.LastIndexOf ('/'));
            					return Path.Combine(path, filename);
						}
	}
	/// <summary>
	/// Serializes the object with JsonFx and writes it, followed by a line break, to file_Name plus
	/// ".dat"; FileMode.Create replaces any existing file. Exceptions from opening or writing
	/// propagate to the caller.
	/// </summary>
	public void SaveData (string file_Name, object tmp_list){
		
		string strData = JsonWriter.Serialize (tmp_list); 
		
		Stream stream = File.Open(	pathForDocumentsFile(file_Name+".dat"), FileMode.Create);
		StreamWriter writer = new StreamWriter(stream);
		writer.WriteLine(strData);
		writer.Close();
		stream.Close(); 
	}
	/// <summary>
	/// Returns null when the file is missing, and an empty list when the file holds at most one
	/// character. Otherwise it returns the elements of a JSON array read as T[]. A saved empty list
	/// reads back as empty, because "[]" plus the line break is longer than one character.
	/// </summary>
	public List<T> LoadData <T>(string file_Name ) where T : class {
		
		if (File.Exists(pathForDocumentsFile(file_Name+".dat"))){
			
			Stream stream = File.Open(pathForDocumentsFile(file_Name+".dat"), FileMode.Open);
			StreamReader reader = new StreamReader(stream);
			string readString = reader.ReadToEnd();
			reader.Close();
			stream.Close();
			
			List<T> tempt_list = new List <T>();
			if(readString !=null && readString.Length >1){
				T[] parse_temp_list = JsonReader.Deserialize<T[]>(readString);
				foreach(T s in parse_temp_list)
				{
                	tempt_list.Add(s);
				}
			}
			return tempt_list;
			
			
		}else
			return null;
	}
#endregion 

#region Methods - Http Send~Receive

	/// <summary>
	/// Starts the request as a coroutine and returns at once; results show up later in the public
	/// result fields, and the call is dropped if a request is already running.
	/// </summary>
	public  void GetHttpRequest_Data(int http_cmd, string  url , WWWForm form, bool file_chk) {    
		StartCoroutine(httpdata_send(http_cmd, url, form, file_chk));
	}
	
	/// <summary>
	/// Resets the reply text, the saved request arguments and both outcome flags.
	/// </summary>
	void Clear_Http_Result () {
		
		ResultJson_Data  				= null; 
		http_retry_save_cmd    			= 0;	
		http_retry_save_weburl   		= null;	
		http_retry_save_data   			= null;	
		http_retry_save_file   			= false;
		http_result_success_chk			= false;
		http_result_fail_chk			= false;
	}
		
	public IEnumerator httpdata_send(int http_cmd, string  url , WWWForm form, bool file_chk){
	
		if (IsProcessing)  
		    yield break;
				
		IsProcessing = true; 	
		// Clearing before the new arguments are saved means callers polling the flags see both
		// false while this request is in flight.
		Clear_Http_Result (); 
		
		int  					 Result_chk = 0; 
		
		http_retry_save_cmd    			= http_cmd;		 
		http_retry_save_weburl   		= url;	 
		http_retry_save_data   			= form;	
		http_retry_save_file   			= file_chk;
	
		// With file_chk, the whole file at GlobalVars.Gupload_pic_path is read into memory and
		// added to form as field p_file1, so form must be non-null.
		if (file_chk) {
			FileStream fs = new System.IO.FileStream(GlobalVars.Gupload_pic_path , FileMode.Open , FileAccess.Read , FileShare.Read);
			BinaryReader br = new BinaryReader(fs );
 
			form.AddBinaryData("p_file1", br.ReadBytes((int)br.BaseStream.Length)); 
            fs.Close(); 
		}  
		 
		WWW www=null; 
		// Command 0 sends a GET to url, 1 posts form.data, and 2 posts form.data together with
		// form.headers.
		if (http_cmd == 0 ) 
			www = new WWW (url); 
		else if (http_cmd == 1 )
			www = new WWW (url, form.data); 
		else if (http_cmd == 2 )
			www = new WWW (url, form.data , form.headers ); 

		// The loading indicator stays up while the request runs and is hidden again on each
		// outcome below.
		GameHttpResult_Scr.instance.Http_Loding_Progress (true);

		yield return www;
 
		if (www.isDone && www.error == null) { 
			
			ResultJson_Data  	= www.text;  

			///////////////////////////

			JSONNode result_node       = JSON.Parse(ResultJson_Data); 

			// A body that is not parseable JSON produces a Popup1 message and sets neither flag.
			if (result_node == null ) { 
				GameHttpResult_Scr.instance.Http_Loding_Progress (false);
				Popup1 (true, false, false, false, "서버에서 데이터를 가져 오지 못했습니다."); 
 
			}else{  
				// Example: a body of {"result":1} sets the success flag, and {"result":0} or any
				// negative value sets the fail flag.
				Result_chk          = result_node["result"].AsInt; 
				
				if(Result_chk>0) {
					http_result_success_chk = true;
				}
				else {  
					http_result_fail_chk = true;
				} 
				
				GameHttpResult_Scr.instance.Http_Loding_Progress (false);
			} 	
			
		}else{    
			GameHttpResult_Scr.instance.Http_Loding_Progress (false);
			// Gpopup_num 80 identifies this two-button popup, and the saved http_retry_* fields
			// still hold everything needed to send the request again.
			GlobalVars.Gpopup_num = 80;
			Popup2 ( true, false, true, false,"통신 연결에 실패", "다시 시도 하시겠습니까?");   
		}   
		
		// Released only after the outcome fields are set, so the next request cannot clear them
		// while this one is still running.
		IsProcessing = false;
	} 
	/// <summary>
	/// Downloads a texture once per url and hands it, with index_num, to the callback so the caller
	/// can tell which slot it belongs to.
	/// </summary>
	public IEnumerator Load_GetTexture(string url, int index_num, System.Action<Texture2D, int> callback) {
        if (!imageCache.ContainsKey(url)) {
            int retryTimes = 3;
            WWW request;
            // retryTimes is decremented before each check, so the loop makes at most four
            // attempts: it goes 2, 1, 0 and then stops at -1.
            do {
                retryTimes--;
                if (!requestCache.ContainsKey(url))
                    requestCache[url] = new WWW(url);
                request = requestCache[url];
                yield return request;
                // The entry is removed only if it still points at this request, so a newer
                // download of the same url started by another caller is left in place.
                if (requestCache.ContainsKey(url) && requestCache[url] == request)
                    requestCache.Remove(url);
            } while (request.error != null && retryTimes >= 0);
            if (request.error == null && !imageCache.ContainsKey(url))
                imageCache[url] = request.texture;
        }
        // The callback runs even after a failed download and then receives null, since TryGetValue
        // leaves image null.
        if (callback != null) {
            Texture2D image = null;
            imageCache.TryGetValue(url, out image);
            callback(image, index_num);
        }
    }    
	 
	/// <summary>
	/// Uses the same cached, retried download as Load_GetTexture, but for the picture window. It
	/// shows a message in that window's Contents/Label during each attempt and another one after
	/// the final failure. temp_picture must be set by Popup_Picture_Open before this starts and
	/// must stay alive while it runs.
	/// </summary>
	public IEnumerator Popup_GetTexture(string url, System.Action<Texture2D> callback) {
		
		temp_picture.transform.FindChild ("Contents").FindChild ("Label").GetComponent<UILabel> ().text =  "";
		
        if (!imageCache.ContainsKey(url)) {
            int retryTimes = 3;
            WWW request;
            do {
                retryTimes--;
                if (!requestCache.ContainsKey(url))
                    requestCache[url] = new WWW(url);
                request = requestCache[url];

                temp_picture.transform.FindChild ("Contents").FindChild ("Label").GetComponent<UILabel> ().text =  "사진을 불러오는 중입니다...";

                yield return request;

                temp_picture.transform.FindChild ("Contents").FindChild ("Label").GetComponent<UILabel> ().text =  "";

                if (requestCache.ContainsKey(url) && requestCache[url] == request)
                    requestCache.Remove(url);
            } while (request.error != null && retryTimes >= 0);

			// The failure text shows only after an error; a url that another caller cached during
			// the wait keeps that texture.
			if (request.error == null && !imageCache.ContainsKey(url))
                imageCache[url] = request.texture;
            else if (request.error != null)
				temp_picture.transform.FindChild ("Contents").FindChild ("Label").GetComponent<UILabel> ().text =  "사진을 불러오지 못했습니다.";
        }
        if (callback != null) {
            Texture2D image = null;
            imageCache.TryGetValue(url, out image);
            callback(image);
        }
    }
#endregion

#region Methods - Popup

	//-------------------------------------------------------------
	// Toast
	//-------------------------------------------------------------
	public void Toast1 (bool orientation_type, bool backkey_type, bool btn_type, bool sound_chk, string text1) {
		
		// Toasts share one pattern. They optionally turn sound off, then push 71, or 99 when
		// backkey_type is true, which makes the back key ignore them. They instantiate the prefab
		// under PrefabRoot and rotate its BackGround by -90 degrees about z when orientation_type
		// is true. They enable btn1 alone, or btn2 and btn3 together, by btn_type, then fill the
		// labels. Toast1 fills only content_label.
		if (sound_chk) GameMain_Scr.instance.Sound_Off(); 

		if (!backkey_type)
			System_Backkey_insert (71); 
		else
			System_Backkey_insert (99);

		temp_toast = null;
		temp_toast = NGUITools.AddChild (PrefabRoot, Resources.Load ("Prefab/Popup_Toast1") as GameObject);
		
		if (!orientation_type)
			temp_toast.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, 0);
		else
			temp_toast.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, -90);
		
		if (!btn_type)
			temp_toast.transform.FindChild ("Contents").FindChild ("btn1").gameObject.SetActive (true);
		else {
			temp_toast.transform.FindChild ("Contents").FindChild ("btn2").gameObject.SetActive (true);
			temp_toast.transform.FindChild ("Contents").FindChild ("btn3").gameObject.SetActive (true);
		}
		
		temp_toast.transform.FindChild ("Contents").transform.FindChild ("content_label").GetComponent<UILabel> ().text = text1; 
	}

	/// <summary>
	/// Same as Toast1 on a prefab that also has a title_label: text1 becomes the title and text2
	/// the body.
	/// </summary>
	public void Toast2 (bool orientation_type, bool backkey_type, bool btn_type, bool sound_chk, string text1, string text2) {

		if (sound_chk) GameMain_Scr.instance.Sound_Off();

		if (!backkey_type)
			System_Backkey_insert (71); 
		else
			System_Backkey_insert (99);

		temp_toast = null;
		temp_toast = NGUITools.AddChild (PrefabRoot, Resources.Load ("Prefab/Popup_Toast2") as GameObject);
		
		if (!orientation_type)
			temp_toast.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, 0);
		else
			temp_toast.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, -90);
		
		if (!btn_type)
			temp_toast.transform.FindChild ("Contents").FindChild ("btn1").gameObject.SetActive (true);
		else {
			temp_toast.transform.FindChild ("Contents").FindChild ("btn2").gameObject.SetActive (true);
			temp_toast.transform.FindChild ("Contents").FindChild ("btn3").gameObject.SetActive (true);
		}
		
		temp_toast.transform.FindChild ("Contents").transform.FindChild ("title_label").GetComponent<UILabel> ().text = text1;
		temp_toast.transform.FindChild ("Contents").transform.FindChild ("content_label").GetComponent<UILabel> ().text = text2; 
	}

	/// <summary>
	/// nick_type true enables the input and edit_bg children instead of content_label, but
	/// content_label's text is still set to text2 either way.
	/// </summary>
	public void Toast3 (bool orientation_type, bool backkey_type, bool nick_type, bool btn_type, bool sound_chk, string text1, string text2) {
		
 		if (sound_chk) GameMain_Scr.instance.Sound_Off(); 

		if (!backkey_type)
			System_Backkey_insert (71); 
		else
			System_Backkey_insert (99);

		temp_toast = null;
		temp_toast = NGUITools.AddChild (PrefabRoot, Resources.Load ("Prefab/Popup_Toast3") as GameObject);
		
		if (!orientation_type)
			temp_toast.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, 0);
		else
			temp_toast.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, -90);
		
		if (!nick_type)
			temp_toast.transform.FindChild ("Contents").FindChild ("content_label").gameObject.SetActive (true);
		else {
			temp_toast.transform.FindChild ("Contents").FindChild ("input").gameObject.SetActive (true);
			temp_toast.transform.FindChild ("Contents").FindChild ("edit_bg").gameObject.SetActive (true);
		}
		
		if (!btn_type)
			temp_toast.transform.FindChild ("Contents").FindChild ("btn1").gameObject.SetActive (true);
		else {
			temp_toast.transform.FindChild ("Contents").FindChild ("btn2").gameObject.SetActive (true);
			temp_toast.transform.FindChild ("Contents").FindChild ("btn3").gameObject.SetActive (true);
		}
		
		temp_toast.transform.FindChild ("Contents").transform.FindChild ("title_label").GetComponent<UILabel> ().text = text1;
		temp_toast.transform.FindChild ("Contents").transform.FindChild ("content_label").GetComponent<UILabel> ().text = text2;

	}

	/// <summary>
	/// Same shape as Toast2 on the Popup_Toast4 prefab.
	/// </summary>
	public void Toast4 (bool orientation_type, bool backkey_type, bool btn_type, bool sound_chk, string text1, string text2) {

		if (sound_chk) GameMain_Scr.instance.Sound_Off(); 

		if (!backkey_type)
			System_Backkey_insert (71); 
		else
			System_Backkey_insert (99);
		
		temp_toast = null;
		temp_toast = NGUITools.AddChild (PrefabRoot, Resources.Load ("Prefab/Popup_Toast4") as GameObject);
		
		if (!orientation_type)
			temp_toast.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, 0);
		else
			temp_toast.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, -90);
		
		if (!btn_type)
			temp_toast.transform.FindChild ("Contents").FindChild ("btn1").gameObject.SetActive (true);
		else {
			temp_toast.transform.FindChild ("Contents").FindChild ("btn2").gameObject.SetActive (true);
			temp_toast.transform.FindChild ("Contents").FindChild ("btn3").gameObject.SetActive (true);
		}
		
		temp_toast.transform.FindChild ("Contents").transform.FindChild ("title_label").GetComponent<UILabel> ().text = text1;
		temp_toast.transform.FindChild ("Contents").transform.FindChild ("content_label").GetComponent<UILabel> ().text = text2;
	}
	
	/// <summary>
	/// Does nothing when no toast is held; otherwise it pops one back-key code, resets Gtoast_num
	/// and destroys the toast. It pops whatever code is on top, so windows must close in the
	/// reverse of their opening order to keep the stack in step.
	/// </summary>
	public void Toast_Destroy () {
		if (temp_toast != null) {
			System_Backkey_delete ();
			GlobalVars.Gtoast_num = 0;
			Destroy (temp_toast);
		}
		
	}
	
	//-------------------------------------------------------------
	// Popup - 게임 내
	//-------------------------------------------------------------
	public void Popup1 (bool orientation_type, bool backkey_type, bool btn_type, bool sound_chk, string text1) {
		
		// Game popups follow the toast pattern but push 70, which System_Backkey maps to
		// Popup_Destroy. Popup1 fills only content_label, on the Popup_Game1 prefab.
		if (sound_chk) GameMain_Scr.instance.Sound_Off();

		if (!backkey_type)
			System_Backkey_insert (70); 
		else
			System_Backkey_insert (99);


		temp_popup = null;
		temp_popup = NGUITools.AddChild (PrefabRoot, Resources.Load ("Prefab/Popup_Game1") as GameObject);
		
		if (!orientation_type)
			temp_popup.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, 0);
		else
			temp_popup.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, -90);

		if (!btn_type)
			temp_popup.transform.FindChild ("Contents").FindChild ("btn1").gameObject.SetActive (true);
		else {
			temp_popup.transform.FindChild ("Contents").FindChild ("btn2").gameObject.SetActive (true);
			temp_popup.transform.FindChild ("Contents").FindChild ("btn3").gameObject.SetActive (true);
		}

		temp_popup.transform.FindChild ("Contents").transform.FindChild ("content_label").GetComponent<UILabel> ().text = text1; 
	}
	

	/// <summary>
	/// Title and body version on Popup_Game2; httpdata_send uses it for a network failure.
	/// </summary>
	public void Popup2 (bool orientation_type, bool backkey_type, bool btn_type, bool sound_chk, string text1, string text2) {
		
		if (sound_chk) GameMain_Scr.instance.Sound_Off();

		if (!backkey_type)
			System_Backkey_insert (70); 
		else
			System_Backkey_insert (99);
		
		
		temp_popup = null;
		temp_popup = NGUITools.AddChild (PrefabRoot, Resources.Load ("Prefab/Popup_Game2") as GameObject);
		
		if (!orientation_type)
			temp_popup.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, 0);
		else
			temp_popup.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, -90);
		
		if (!btn_type)
			temp_popup.transform.FindChild ("Contents").FindChild ("btn1").gameObject.SetActive (true);
		else {
			temp_popup.transform.FindChild ("Contents").FindChild ("btn2").gameObject.SetActive (true);
			temp_popup.transform.FindChild ("Contents").FindChild ("btn3").gameObject.SetActive (true);
		}
		
		temp_popup.transform.FindChild ("Contents").transform.FindChild ("title_label").GetComponent<UILabel> ().text = text1;
		temp_popup.transform.FindChild ("Contents").transform.FindChild ("content_label").GetComponent<UILabel> ().text = text2; 
	}
	
	
	/// <summary>
	/// nick_type true enables input and edit_bg instead of content_label, whose text is still set
	/// to text2.
	/// </summary>
	public void Popup3 (bool orientation_type, bool backkey_type, bool nick_type, bool btn_type, bool sound_chk, string text1, string text2) {
		
		if (sound_chk) GameMain_Scr.instance.Sound_Off();

		if (!backkey_type)
			System_Backkey_insert (70); 
		else
			System_Backkey_insert (99);
		
		
		temp_popup = null;
		temp_popup = NGUITools.AddChild (PrefabRoot, Resources.Load ("Prefab/Popup_Game3") as GameObject);
		
		if (!orientation_type)
			temp_popup.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, 0);
		else
			temp_popup.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, -90);
		
		if (!nick_type)
			temp_popup.transform.FindChild ("Contents").FindChild ("content_label").gameObject.SetActive (true);
		else {
			temp_popup.transform.FindChild ("Contents").FindChild ("input").gameObject.SetActive (true);
			temp_popup.transform.FindChild ("Contents").FindChild ("edit_bg").gameObject.SetActive (true);
		}
		
		if (!btn_type)
			temp_popup.transform.FindChild ("Contents").FindChild ("btn1").gameObject.SetActive (true);
		else {
			temp_popup.transform.FindChild ("Contents").FindChild ("btn2").gameObject.SetActive (true);
			temp_popup.transform.FindChild ("Contents").FindChild ("btn3").gameObject.SetActive (true);
		}
		
		temp_popup.transform.FindChild ("Contents").transform.FindChild ("title_label").GetComponent<UILabel> ().text = text1;
		temp_popup.transform.FindChild ("Contents").transform.FindChild ("content_label").GetComponent<UILabel> ().text = text2;
	}

	/// <summary>
	/// Same shape as Popup2 on the Popup_Game4 prefab.
	/// </summary>
	public void Popup4 (bool orientation_type, bool backkey_type, bool btn_type, bool sound_chk, string text1, string text2) { 

		if (sound_chk) GameMain_Scr.instance.Sound_Off();

		if (!backkey_type)
			System_Backkey_insert (70); 
		else
			System_Backkey_insert (99);
		
		
		temp_popup = null;
		temp_popup = NGUITools.AddChild (PrefabRoot, Resources.Load ("Prefab/Popup_Game4") as GameObject);
		
		if (!orientation_type)
			temp_popup.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, 0);
		else
			temp_popup.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, -90);
		
		if (!btn_type)
			temp_popup.transform.FindChild ("Contents").FindChild ("btn1").gameObject.SetActive (true);
		else {
			temp_popup.transform.FindChild ("Contents").FindChild ("btn2").gameObject.SetActive (true);
			temp_popup.transform.FindChild ("Contents").FindChild ("btn3").gameObject.SetActive (true);
		}
		
		temp_popup.transform.FindChild ("Contents").transform.FindChild ("title_label").GetComponent<UILabel> ().text = text1;
		temp_popup.transform.FindChild ("Contents").transform.FindChild ("content_label").GetComponent<UILabel> ().text = text2;
	}
 
	/// <summary>
	/// Pops one back-key code, resets Gpopup_num and destroys the held popup; nothing happens when
	/// none is held.
	/// </summary>
	public void Popup_Destroy () {
		
		if (temp_popup != null) {
			System_Backkey_delete ();
			GlobalVars.Gpopup_num = 0;
			Destroy (temp_popup);
		}
	} 

	//-------------------------------------------------------------
	// Menu
	//-------------------------------------------------------------
	public void Menu1 (bool orientation_type, bool backkey_type, bool sound_chk, string text1, string btn_text1) {
 
        // Menus push 74 unless backkey_type is true. Menu1 sets the title and the label inside
        // menu_btn1; unlike toasts and popups, no buttons are switched on here.
        if (sound_chk) GameMain_Scr.instance.Sound_Off();

        if (!backkey_type)
            System_Backkey_insert(74);
        else
            System_Backkey_insert(99);

        temp_menu = null;
        temp_menu = NGUITools.AddChild (PrefabRoot, Resources.Load ("Prefab/Popup_Menu1") as GameObject);
		
		if (!orientation_type)
			temp_menu.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, 0);
		else
			temp_menu.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, -90);
		
		temp_menu.transform.FindChild ("Contents").transform.FindChild ("title_label").GetComponent<UILabel> ().text = text1;
		
		temp_menu.transform.FindChild ("Contents").FindChild ("menu_btn1").transform.FindChild ("label").GetComponent<UILabel> ().text = btn_text1;
		
	}
	
	/// <summary>
	/// Same as Menu1 on Popup_Menu2, also labelling menu_btn2.
	/// </summary>
	public void Menu2 (bool orientation_type, bool backkey_type, bool sound_chk, string text1, string btn_text1, string btn_text2 ) {
		
        if (sound_chk) GameMain_Scr.instance.Sound_Off();

        if (!backkey_type)
            System_Backkey_insert(74);
        else
            System_Backkey_insert(99);

        temp_menu = null;
        temp_menu = NGUITools.AddChild (PrefabRoot, Resources.Load ("Prefab/Popup_Menu2") as GameObject);
		
		if (!orientation_type)
			temp_menu.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, 0);
		else
			temp_menu.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, -90);
		
		temp_menu.transform.FindChild ("Contents").transform.FindChild ("title_label").GetComponent<UILabel> ().text = text1;
		
		temp_menu.transform.FindChild ("Contents").FindChild ("menu_btn1").transform.FindChild ("label").GetComponent<UILabel> ().text = btn_text1;
		temp_menu.transform.FindChild ("Contents").FindChild ("menu_btn2").transform.FindChild ("label").GetComponent<UILabel> ().text = btn_text2;
	}
	
	/// <summary>
	/// Same as Menu1 on Popup_Menu3, labelling menu_btn1 through menu_btn3.
	/// </summary>
	public void Menu3 (bool orientation_type, bool backkey_type, bool sound_chk, string text1, string btn_text1, string btn_text2, string btn_text3 ) {
		
        if (sound_chk) GameMain_Scr.instance.Sound_Off();

        if (!backkey_type)
            System_Backkey_insert(74);
        else
            System_Backkey_insert(99);

        temp_menu = null;
        temp_menu = NGUITools.AddChild (PrefabRoot, Resources.Load ("Prefab/Popup_Menu3") as GameObject);
		
		if (!orientation_type)
			temp_menu.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, 0);
		else
			temp_menu.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, -90);
		
		temp_menu.transform.FindChild ("Contents").transform.FindChild ("title_label").GetComponent<UILabel> ().text = text1;
		
		temp_menu.transform.FindChild ("Contents").FindChild ("menu_btn1").transform.FindChild ("label").GetComponent<UILabel> ().text = btn_text1;
		temp_menu.transform.FindChild ("Contents").FindChild ("menu_btn2").transform.FindChild ("label").GetComponent<UILabel> ().text = btn_text2;
		temp_menu.transform.FindChild ("Contents").FindChild ("menu_btn3").transform.FindChild ("label").GetComponent<UILabel> ().text = btn_text3;
		
	}
	
	/// <summary>
	/// Pops one back-key code, resets Gmenu_num and destroys the held menu; nothing happens when
	/// none is held.
	/// </summary>
	public void Menu_Destroy () {
		if (temp_menu != null) { 
            System_Backkey_delete();
	   		GlobalVars.Gmenu_num = 0;
			Destroy (temp_menu);
		}
	}
#endregion
#region Methods - Loding Bar
	/// <summary>
	/// The loading overlay always pushes 99, so the back key does nothing while it is shown.
	/// </summary>
	public void Progress_Bar_Open (bool orientation_type) {   
 		 
		instance.System_Backkey_insert (99);
		
		temp_loding_obj = null;
		temp_loding_obj = NGUITools.AddChild (PrefabRoot, Resources.Load ("Prefab/Popup_Loding") as GameObject);

		if (!orientation_type)
			temp_loding_obj.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, 0);
		else
			temp_loding_obj.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, -90); 
		 	
	}
	
	/// <summary>
	/// Pops one back-key code and destroys the overlay if one is held.
	/// </summary>
	public void Progress_Bar_Close () {
		
		if (temp_loding_obj != null) { 
			instance.System_Backkey_delete ();
 			Destroy (temp_loding_obj);
		}
	}
#endregion
#region Methods - Background

	/// <summary>
	/// The background overlay also always pushes 99, so it blocks the back key until
	/// Background_Close runs.
	/// </summary>
	public void Background_Open (bool orientation_type) { 
		 
		instance.System_Backkey_insert (99);
		  
		temp_background_obj = null;
		temp_background_obj = NGUITools.AddChild (PrefabRoot, Resources.Load ("Prefab/Popup_BackGround") as GameObject);
		
		if (!orientation_type)
			temp_background_obj.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, 0);
		else
			temp_background_obj.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, -90); 
	}
	
	/// <summary>
	/// Pops one back-key code and destroys the background if one is held.
	/// </summary>
	public void Background_Close () {
		
		if (temp_background_obj != null) {
			instance.System_Backkey_delete ();
			Destroy (temp_background_obj);
		}
	}
#endregion
#region Methods - Picture
	/// <summary>
	/// Pushes 72 and always rotates BackGround by -90 degrees, since this method takes no
	/// orientation parameter.
	/// </summary>
	public void Popup_Pic_Choice_Open () {
		 
        instance.System_Backkey_insert(72);

		temp_pic_choice = null;
		temp_pic_choice = NGUITools.AddChild (PrefabRoot, Resources.Load ("Prefab/Popup_Pic_Choice") as GameObject); 
 
		temp_pic_choice.transform.FindChild ("BackGround").rotation = Quaternion.Euler (0, 0, -90); 
 
	}
	
	/// <summary>
	/// Pops one back-key code and destroys the choice window if one is held.
	/// </summary>
	public void Popup_Pic_Choice_Close () {
		if (temp_pic_choice != null) {
			instance.System_Backkey_delete ();
			Destroy (temp_pic_choice);
		}
	} 
	
	/// <summary>
	/// Pushes 73 and opens the picture window without any rotation; Popup_GetTexture writes its
	/// status text into this window, so it must be open first.
	/// </summary>
	public void Popup_Picture_Open () {

            instance.System_Backkey_insert(73);

        temp_picture = null;
        temp_picture = NGUITools.AddChild (PrefabRoot, Resources.Load ("Prefab/Picture_Load") as GameObject);
	} 
		
	/// <summary>
	/// Pops one back-key code and destroys the picture window if one is held; System_Backkey calls
	/// this for code 73.
	/// </summary>
	public void Popup_Picture_Close () {
		
		if (temp_picture != null) {
			instance.System_Backkey_delete ();
			Destroy (temp_picture);
		} 
	}
 
#endregion
}
