/*
 * Runs one round of a tick-driven game: FixedUpdate dispatches on GlobalVars.GAME_STATUS to
 * Process, Teacher_Move and DrawAll while playing, then to GameOver1 or GameOver2, then to
 * GameScore. GameStart must reset the scene and the state before PROCESS begins. Process raises or
 * drains a life gauge according to TouchChk. StopGame1 ends the round when the teacher sprite
 * stays at 3 too long while TouchChk is true, and StopGame2 ends it when the gauge empties. Each
 * tick also feeds redundant counters that GameScore cross-checks before it persists the best score
 * and medals.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class GamePlay_Scr : MonoBehaviour
{
    /// <summary>
    /// Root whose children Game_Play, Game_Ani and Game_Score are looked up by name with FindChild
    /// on every use, so renaming any child in the prefab breaks those lookups at run time rather
    /// than at load.
    /// </summary>
    public GameObject PrefabPlay;

    /// <summary>
    /// InitGame loads BGM_Sound into this object's own AudioSource, looped at volume 0.7; GameOver2
    /// swaps in BGM_Timeover_Sound, non-looping at full volume, so the next InitGame has to restore
    /// the normal clip.
    /// </summary>
    public AudioClip BGM_Sound;
    public AudioClip BGM_Timeover_Sound;

    /// <summary>
    /// Indexed directly: Game_Play_Sound up to 12 and Game_Effect_Sound up to 6, so the inspector
    /// arrays need at least 13 and 7 entries or the matching cue throws when it is reached.
    /// </summary>
    public AudioSource[] Game_Play_Sound;
    public AudioSource[] Game_Effect_Sound;

    /// <summary>
    /// Only ever set to false in this class. Touch_Process reads it every tick: false takes the
    /// draining branch, true the filling branch, and only the true branch can end the round through
    /// StopGame1.
    /// </summary>
    public bool TouchChk;

    // 인스턴스
    private static GamePlay_Scr s_Instance = null;

    // 랜덤
    System.Random Rand_Num = new System.Random();

    // life gauge
    private float life_gauge;
    /// <summary>
    /// Cap for life_gauge: 550 while the item2 triple 3/5/7 is set, otherwise 400. Process rewrites
    /// it every tick and clamps the gauge to it.
    /// </summary>
    private float life_gauge_max;
    /// <summary>
    /// life_rise is the per-tick gain while TouchChk is true (0.5) and life_drop the loss while it
    /// is false (0.4). Process reassigns both every tick. From a full 400 with TouchChk false
    /// throughout, the gauge empties after about 1000 ticks.
    /// </summary>
    private float life_rise;
    private float life_drop;

    // score calculation
    private int score_cnt;
    /// <summary>
    /// The displayed score is always score_cnt / 5, so five ticks make one point; score itself is
    /// only filled in by the stop methods, for the saved score entry.
    /// </summary>
    private int score;

    // medal calculation
    private int medal_cnt;
    /// <summary>
    /// Both are set only by Receive_Medal_cnt. In GameScore, medal_type 0, 1 or 2 picks the bronze,
    /// silver or gold PlayerPrefs total, and medal_cnt is how many are added to it.
    /// </summary>
    private int medal_type;

    // teacher move calculation
    private List<int> teacher_random_list = new List<int>();
    /// <summary>
    /// Read position into teacher_random_list while Teacher_Move is in frame 0; it is reset
    /// whenever a new list is built.
    /// </summary>
    private int teacher_rnd_list_cnt;
    private int teacher_random_value1;
    private int teacher_random_value2;
    /// <summary>
    /// Counts ticks with TouchChk true while teacher_sprite_num is 3. Only a TouchChk-false tick
    /// resets it, so ticks at other teacher sprites neither add to it nor clear it. Reaching
    /// press_time_max (6) calls StopGame1.
    /// </summary>
    private int press_time_cnt;
    private int press_time_max;
    /// <summary>
    /// Run lengths of consecutive TouchChk-false (cnt1) and TouchChk-true (cnt2) ticks; each resets
    /// the other. Five in a row pause or unmute the background music.
    /// </summary>
    private int press_sound_cnt1;
    private int press_sound_cnt2;
    /// <summary>
    /// Suffix of the teacher sprite name drawn by DrawAll. Value 3 is the only one under which
    /// press_time_cnt advances.
    /// </summary>
    private int teacher_sprite_num;
    /// <summary>
    /// State 0–6 of the Teacher_Move state machine. It is kept separate from the sprite number
    /// because several states share a sprite.
    /// </summary>
    private int teacher_sprite_frame;
    private int teacher_sprite_move_cnt;
    /// <summary>
    /// False marks the first tick in a Teacher_Move state, so that state resets its tick counter
    /// (and in frame 0 also rebuilds the list).
    /// </summary>
    private bool teacher_sprite_move_init;
    /// <summary>
    /// 0 or 1, derived from student_sprite_speed_cnt in steps of 10 and added to the student and
    /// mirror-ball sprite names.
    /// </summary>
    private int student_sprite_num;
    private int student_sprite_speed_cnt;

    // gameover ani processing
    private bool gameover_first_chk;
    /// <summary>
    /// nawa_ani_main_cnt (0–3) and nawa_ani_sub_cnt (0/1) pick the GameOver1_ani variant. InitGame
    /// does not reset them, so they keep advancing across rounds on this instance.
    /// </summary>
    private int nawa_ani_main_cnt;
    private int nawa_ani_sub_cnt;
    /// <summary>
    /// Ticks since the current game-over state began. gameover_last_time is set every tick by the
    /// active animation helper and marks when GameOver1 leaves.
    /// </summary>
    private int gameover_time_cnt;
    private int gameover_last_time;
    private int over_ani_sprite_num;
    private bool gameover_ani_sprite_chk;
    private int over_ani_sprite_cnt;

    // gamescore processing
    private bool gamescore_first_chk;
    /// <summary>
    /// The values currently shown by the GameScore count-up animation; they climb toward score_cnt
    /// / 5 and medal_cnt.
    /// </summary>
    private int tmp_ani_score;
    private int tmp_ani_medal;

    // Hack_Prevent_Ver2 processing
    private int Hack_prevent_hit;
    /// <summary>
    /// Hack_prevent_maxsum counts ticks since the last value was logged into Hack_prevent_array at
    /// index Hack_prevent_hit. Hack_prevent_first_chk makes only the first TouchChk-false tick of
    /// each run do the logging.
    /// </summary>
    private int Hack_prevent_maxsum;
    private int Hack_prevent_first_chk;

    // Hack_Prevent_Ver3 processing
    private float Hack_prevent_score1;
    /// <summary>
    /// Hack_prevent_score1 grows by 0.5 and Hack_prevent_score2 by 0.25 per Process tick, so
    /// doubled and quadrupled respectively they each track score_cnt; GameScore compares them with
    /// it.
    /// </summary>
    private float Hack_prevent_score2;

    // Item used cnt
    private int item1_use_cnt;
    /// <summary>
    /// Uses per round of each item, reported in the saved score entry; only InitGame resets them.
    /// </summary>
    private int item2_use_cnt;
    private int item3_use_cnt;

    // Item1_calculation
    private int item1_use_value1;
    /// <summary>
    /// Item1 is active while all three values are positive and value1 equals both value2 × 2 and
    /// value3 × 4. GamePlay_Item1_Use_Btn sets 125, 62.5 and 31.25, and Process lowers them by 1,
    /// 0.5 and 0.25 a tick, keeping the ratio, so one use lasts 125 ticks.
    /// </summary>
    private float item1_use_value2;
    private float item1_use_value3;

    // Item2_calculation
    private int item2_use_value1;
    /// <summary>
    /// The exact triple 3, 5, 7 marks item2 as taken this round. InitGame, Process and DrawAll test
    /// for it to choose the 550 gauge cap and the full-width bar sprites.
    /// </summary>
    private int item2_use_value2;
    private int item2_use_value3;

    // Item3_calculation
    private int item3_use_value1;
    /// <summary>
    /// Same 3/5/7 pattern for item3, set in GameOver1 when a stored item3 is consumed; it selects
    /// the restart path in GameOver1.
    /// </summary>
    private int item3_use_value2;
    private int item3_use_value3;

    // total game time calculation
    private long first_game_time;
    /// <summary>
    /// Values are in seconds. first_game_time is the start of the current play segment,
    /// item3_game_time the length played before an Item3_Restart, and total_game_time their sum
    /// once a stop method runs.
    /// </summary>
    private long total_game_time;
    private long item3_game_time;

    // Hack_Prevent_Ver2 array
    private int[] Hack_prevent_array = new int[700];

    // Admob Banner & Interstitial Chk
    private bool createBanner_chk1;
    /// <summary>
    /// Once-per-game-over guards for Admob_CreateInterstitial (chk1) and Admob_CreateBanner (chk2).
    /// Both stop methods clear them, so each new game over can call each method once.
    /// </summary>
    private bool createBanner_chk2;

    // 초기화
    public static GamePlay_Scr instance
    {
        // Lazy lookup: returns the cached component, else the first one found in the scene, else a
        // new component on a fresh GameObject. A component created this way has no PrefabPlay or
        // sound arrays assigned.
        get
        {
            // 씬에 있는 GamePlay_Scr 인스턴스를 찾음
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType(typeof(GamePlay_Scr)) as GamePlay_Scr;
            }
            
            if (s_Instance == null)
            {
                // 없으면 GameObject를 만들고 GamePlay_Scr 컴포넌트를 붙임
                GameObject obj = new GameObject("GamePlay_Scr");
                s_Instance = obj.AddComponent(typeof(GamePlay_Scr)) as GamePlay_Scr;
            }
            
            return s_Instance;
        }
    }

    void OnApplicationQuit()
    {
        // Drops the cached reference so that a later access of instance searches the scene again.
        s_Instance = null;
    }

    /// <summary>
    /// Runs at most once per game over because of the flag. Each run raises GameMain_Scr's shared
    /// counter, and from the fourth run onward a request is made; GameScore resets that counter to
    /// 0 once it reaches 4, so a request normally happens every fourth counted game over.
    /// </summary>
    void Admob_CreateInterstitial()
    {
        if (createBanner_chk1 == false)
        {
            createBanner_chk1 = true;
            GameMain_Scr.instance.game_interstitial_cnt++;
            if (GameMain_Scr.instance.game_interstitial_cnt >= 4)
            {
                GameMain_Scr.instance.Interstitial_Request();
            }
        }
    }

    /// <summary>
    /// Once per game over, asks GameMain_Scr for a banner; the game-over helpers call it near the
    /// end of their timelines, and GameScore may hide it again.
    /// </summary>
    void Admob_CreateBanner()
    {
        if (createBanner_chk2 == false)
        {
            createBanner_chk2 = true;
            GameMain_Scr.instance.Banner_Request();
        }
    }

    public void GameStart()
    {
        // Order matters: the scene reset mutes the music and hides the panels, InitGame then fills
        // the state and may show Item_Btn, and only after that does FixedUpdate start calling
        // Process.
        GamePlay_Scene_Init();
        InitGame();
        GlobalVars.GAME_STATUS = GlobalVars.PROCESS;
    }

    /// <summary>
    /// Continues the same round after the first item3 game over. Unlike GameStart it skips
    /// InitGame, so score_cnt, life_gauge, the teacher state, item counts and the Hack_prevent logs
    /// all carry on.
    /// </summary>
    public void Item3_Restart()
    {
        GamePlay_Scene_Init();

        TouchChk = false;

        // Banks the seconds played so far and starts a new segment; a stop method later adds the
        // two parts. For example, 40 s before the restart and 25 s after it give total_game_time
        // 65.
        item3_game_time = total_game_time;
        first_game_time = (long)(GlobalVars.GetCurrentMilliseconds() / 1000);
        total_game_time = 0;

        GlobalVars.GAME_STATUS = GlobalVars.PROCESS;

        // GamePlay_Scene_Init has just muted the background music, which GameOver1 had already
        // stopped; the next TouchChk-true ticks start it again and unmute it.
        if (this.Game_Effect_Sound[5].GetComponent<AudioSource>().isPlaying == false)
        {
            this.Game_Effect_Sound[5].GetComponent<AudioSource>().Play();
        }
    }

    void InitGame()
    {
        // The normal clip is reloaded here because GameOver2 may have swapped in the time-over
        // clip during the previous round.
        this.GetComponent<AudioSource>().clip = BGM_Sound;
        this.GetComponent<AudioSource>().volume = 0.7f;
        this.GetComponent<AudioSource>().loop = true;

        TouchChk = false;

        press_time_cnt = 0;
        press_sound_cnt1 = 0;
        press_sound_cnt2 = 0;

        first_game_time = (long)(GlobalVars.GetCurrentMilliseconds() / 1000);
        total_game_time = 0;
        item3_game_time = 0;

        score = 0;
        score_cnt = 0;

        medal_type = 0;
        medal_cnt = 0;

        // The teacher starts facing (sprite 3) in frame 0; move_init false makes Teacher_Move
        // build a fresh list on the first tick.
        teacher_sprite_num = 3;
        teacher_sprite_frame = 0;
        teacher_sprite_move_cnt = 0;
        teacher_sprite_move_init = false;
        teacher_random_list.Clear();
        teacher_rnd_list_cnt = 0;
        teacher_random_value1 = 0;
        teacher_random_value2 = 0;

        student_sprite_num = 0;
        student_sprite_speed_cnt = 0;

        item1_use_cnt = 0;
        item2_use_cnt = 0;
        item3_use_cnt = 0;

        // Clears every logged segment. The array keeps any larger size that Touch_Process gave it
        // in an earlier round.
        Array.Clear(this.Hack_prevent_array, 0, this.Hack_prevent_array.Length);
        Hack_prevent_hit = 0;
        Hack_prevent_maxsum = 0;
        Hack_prevent_first_chk = 0;
        Hack_prevent_score1 = 0;
        Hack_prevent_score2 = 0;

        //Item
        GameMgr.instance.gamesave_information();
        // Item1 uses are counted per round from here, so the limit of three applies to each round;
        // Item3_Restart does not reset this count.
        GlobalVars.Ghack_prevent_item1_cnt = 0;
        PlayerPrefs.SetInt("Hack_Prevent_Item1_Cnt", GlobalVars.Ghack_prevent_item1_cnt);
        item1_use_value1 = 0;
        item1_use_value2 = 0;
        item1_use_value3 = 0;

        // Same rule that DrawAll re-applies every tick: the button shows only while the player
        // holds item1 and has used fewer than three this round.
        if (GlobalVars.Guser_item1_cnt >= 1 && GlobalVars.Ghack_prevent_item1_cnt < 3)
        {
            this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Item_Btn").gameObject.SetActive(true);
        }
        else
        {
            this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Item_Btn").gameObject.SetActive(false);
        }


        // Consumes one stored item2 at round start, if there is one, and persists the new count
        // before play begins; the 3/5/7 triple then enables the larger gauge for the whole round.
        if (GlobalVars.Guser_item2_cnt >= 1)
        {
            GlobalVars.Guser_item2_cnt--;
            if (GlobalVars.Guser_item2_cnt <= 0)
            {
                GlobalVars.Guser_item2_cnt = 0;
            }
            PlayerPrefs.SetInt("User_Item2_Cnt", GlobalVars.Guser_item2_cnt);
            item2_use_value1 = 3;
            item2_use_value2 = 5;
            item2_use_value3 = 7;
            item2_use_cnt++;
        }
        else
        {
            item2_use_value1 = 0;
            item2_use_value2 = 0;
            item2_use_value3 = 0;
        }

        // Reset to 0 so that GameOver1 can offer item3 once this round: it consumes an item only
        // while this count is 0, and every GameOver1 entry raises the count.
        GlobalVars.Ghack_prevent_item3_cnt = 0;
        PlayerPrefs.SetInt("Hack_Prevent_Item3_Cnt", GlobalVars.Ghack_prevent_item3_cnt);

        item3_use_value1 = 0;
        item3_use_value2 = 0;
        item3_use_value3 = 0;
        GameMgr.instance.gamesave_information();
        //Item

        if (item2_use_value1 == 3 && item2_use_value2 == 5 && item2_use_value3 == 7)
        {
            // The gauge starts full at its cap.
            this.life_gauge = 550;
            this.life_gauge_max = 550;
        }
        else
        {
            this.life_gauge = 400;
            this.life_gauge_max = 400;
        }
    }

    public void GamePlay_Scene_Init()
    {
        // Shared by GameStart and Item3_Restart. It resets visuals only and mutes the background
        // music, leaving all game state alone.
        this.GetComponent<AudioSource>().mute = true;
  
        //Scene Init
        this.PrefabPlay.transform.FindChild("Game_Play").gameObject.SetActive(true);
        this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Item_Btn").transform.FindChild("background").GetComponent<UISprite>().spriteName = "item1";
        // Hidden here; InitGame or DrawAll shows it again when an item1 can be used.
        this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Item_Btn").gameObject.SetActive(false);
        this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Item_Guard_Btn").gameObject.SetActive(false);
        this.PrefabPlay.transform.FindChild("Game_Play").FindChild("MirrorBall_Sprite").gameObject.SetActive(false);
        this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Strength_Bar").GetComponent<UISprite>().spriteName = "red_bar_half";
        this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Teacher_Sprite").GetComponent<UISprite>().spriteName = "teacher3";
        this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Student_Sprite").GetComponent<UISprite>().spriteName = "student1";
        this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Fire_Sprite").gameObject.SetActive(false);
        this.PrefabPlay.transform.FindChild("Game_Ani").gameObject.SetActive(false);
        this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Scene").gameObject.SetActive(false);
        this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Timeover").gameObject.SetActive(false);
        this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(false);
        this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Item_Scene1").gameObject.SetActive(false);
        this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Item_Scene2").gameObject.SetActive(false);
        this.PrefabPlay.transform.FindChild("Game_Score").gameObject.SetActive(false);
        this.PrefabPlay.transform.FindChild("Game_Score").FindChild("Best_Label").gameObject.SetActive(false);
    }

    void Touch_Process()
    {
        // TouchChk false: drain the gauge, freeze the student on its first frame, clear the run
        // toward StopGame1 and quiet the music.
        if (TouchChk == false) //press
        {

            // Any single TouchChk-false tick clears the run that would trigger StopGame1.
            press_time_cnt = 0;
            life_gauge -= life_drop;

            this.student_sprite_num = 0;
            student_sprite_speed_cnt = 0;

            // Only the first tick of each press logs the ticks since the previous press began, so
            // one hold counts as one segment. The array starts with room for 700 segments and
            // doubles before it is full, so StopGame's slot after the last one is always there.
            Hack_prevent_first_chk++;
            if (Hack_prevent_first_chk == 1)
            {
                if (Hack_prevent_hit + 1 >= Hack_prevent_array.Length) Array.Resize(ref Hack_prevent_array, Hack_prevent_array.Length * 2);
                Hack_prevent_array[Hack_prevent_hit++] = Hack_prevent_maxsum;
                Hack_prevent_maxsum = 0;
            }

            press_sound_cnt1++;
            press_sound_cnt2 = 0;
            // Runs only on the first false tick after the music was unmuted. If the teacher is
            // facing, the length of the current teacher list picks a cue: 40–59 entries play
            // Game_Play_Sound[0], 60–80 entries play [1], and any other length plays none.
            if (this.GetComponent<AudioSource>().mute == false)
            {
                this.GetComponent<AudioSource>().mute = true;
                if (this.teacher_sprite_num == 3)
                {
                    if (this.teacher_random_list.Count >= 40 && this.teacher_random_list.Count < 60)
                    {
                        if (false == this.Game_Play_Sound[0].GetComponent<AudioSource>().isPlaying)
                            this.Game_Play_Sound[0].GetComponent<AudioSource>().Play();
                    }
                    else if (this.teacher_random_list.Count >= 60 && this.teacher_random_list.Count <= 80)
                    {
                        if (false == this.Game_Play_Sound[1].GetComponent<AudioSource>().isPlaying)
                            this.Game_Play_Sound[1].GetComponent<AudioSource>().Play();
                    }
                }
            }
            if (press_sound_cnt1 >= 5) //연속으로 키를 누를 시 Background Music을 Pause 함. 누르다 마는 경우 Play 시켜줌.
            {
                if (this.GetComponent<AudioSource>().isPlaying == true)
                {
                    this.GetComponent<AudioSource>().Pause();
                }
            }
        }
        else //un press
        {
            // TouchChk true: fill the gauge, animate the student and bring the music back.
            life_gauge += life_rise;

            this.student_sprite_speed_cnt += 2;
            // speed_cnt grows by 2 a tick, so (cnt % 20) / 10 gives 0 for values 0–8 and 1 for
            // 10–18. After a reset the first frame lasts four ticks, and after that the frames
            // alternate every five ticks.
            this.student_sprite_num = (student_sprite_speed_cnt % 20) / 10;

            // Arms the next false tick to log a new segment into Hack_prevent_array.
            Hack_prevent_first_chk = 0;

            press_sound_cnt1 = 0;
            press_sound_cnt2++;

            // Starts the music (or resumes it after the Pause in the false branch) as soon as
            // TouchChk is true, but it stays muted until five true ticks in a row.
            if (this.GetComponent<AudioSource>().isPlaying == false)
            {
                this.GetComponent<AudioSource>().Play();
            }
            if (press_sound_cnt2 >= 5) //연속으로 키를 누릴 시 Background Music을 Pause해제 함.
            {
                if (this.GetComponent<AudioSource>().mute == true)
                {
                    this.GetComponent<AudioSource>().mute = false;
                }
            }


            // With teacher_sprite_num at 3, the sixth true tick counted since the last false tick
            // ends the round through StopGame1.
            if (this.teacher_sprite_num == 3)
            {
                press_time_cnt++;
                if (press_time_cnt >= press_time_max)
                {
                    StopGame1();
                }
            }
        }
    }

    void Process()
    {
        // Runs first on each PROCESS tick, before Teacher_Move, so the touch logic sees the
        // teacher sprite from the previous tick. score_cnt and the three Hack_prevent counters
        // advance together on every tick, whichever branch runs below; GameScore relies on that.
        score_cnt++;
        this.Hack_prevent_score1 += 0.5f;
        this.Hack_prevent_score2 += 0.25f;
        this.Hack_prevent_maxsum++;
        // Tuning constants, reassigned on every tick.
        life_rise = 0.5f;
        life_drop = 0.4f;
        press_time_max = 6;

        // Thresholds on the displayed score (score_cnt / 5): 300–899 sets Gmain_sound_num to 1 and
        // 900 or more sets it to 9; below 300 it is left unchanged.
        if (score_cnt / 5 >= 300 && score_cnt / 5 < 900)
        {
            GlobalVars.Gmain_sound_num = 1;
        }
        else if (score_cnt / 5 >= 900)
        {
            GlobalVars.Gmain_sound_num = 9;
        }

        // While item1 is active, Touch_Process is skipped entirely. The gauge rises and the
        // student animates as on a TouchChk-true tick, but press_time_cnt cannot advance, so
        // StopGame1 cannot fire and no segment is logged.
        if (this.item1_use_value1 > 0 && this.item1_use_value2 > 0 && this.item1_use_value3 > 0 && this.item1_use_value1 == this.item1_use_value2 * 2 && this.item1_use_value1 == this.item1_use_value3 * 4)
        {
            // After 125 ticks value1 reaches 0, and the next tick fails the > 0 test, which ends
            // the effect.
            this.item1_use_value1--;
            if (item1_use_value1 <= 0)
            {
                item1_use_value1 = 0;
            }
            this.item1_use_value2 -= 0.5f;
            if (item1_use_value2 <= 0)
            {
                item1_use_value2 = 0;
            }
            this.item1_use_value3 -= 0.25f;
            if (item1_use_value3 <= 0)
            {
                item1_use_value3 = 0;
            }

            life_gauge += life_rise;
            this.student_sprite_speed_cnt += 2;
            this.student_sprite_num = (student_sprite_speed_cnt % 20) / 10;
        }
        else
        {
            Touch_Process();
        }

        // Re-derived every tick from the item2 triple rather than stored once.
        if (this.item2_use_value1 == 3 && this.item2_use_value2 == 5 && this.item2_use_value3 == 7)
        {
            life_gauge_max = 550f;
        }
        else
        {
            life_gauge_max = 400f;
        }

        // The clamp comes after the touch step, so a drop that crosses zero ends the round through
        // StopGame2 in the same tick, with the gauge set to exactly 0.
        if (life_gauge <= 0)
        {
            life_gauge = 0;
            StopGame2();
        }
        else if (life_gauge > life_gauge_max)
        {
            life_gauge = life_gauge_max;
        }
    }

    /// <summary>
    /// Builds the schedule for one facing period. It draws 0–19 repeatedly, appends each draw and
    /// stops right after a 1, so the list holds no 1 except its last entry. If 199 draws miss, the
    /// 200th entry is forced to 1, so the length is 1–200 and Teacher_Move never reads past the
    /// end. For example, draws 7, 12, 1 give [7, 12, 1].
    /// </summary>
    List<int> Teacher_Move_Random_Create()
    {
        List<int> temp = new List<int>();

        int random_value = 0;

        for (int i = 0; i < 200; i++)
        {
            random_value = Rand_Num.Next(0, 20);

            if (i == 199) //loop cnt == center value
            {
                temp.Add(1);
            }
            else
            {
                temp.Add(random_value);
            }

            if (random_value == 1)
            {
                break;
            }
        }
        return temp;
    }

    void Teacher_Move()
    {
        // Facing state. On entry the tick counter starts at 5, so the first entry is read on that
        // same tick and the rest every fifth tick. Each non-1 entry sets sprite 3, and the closing
        // 1 moves on to frame 1. A list of n ≥ 2 entries keeps sprite 3 for 5·(n−1)+1 ticks, e.g.
        // 11 ticks for [7, 12, 1].
        if (this.teacher_sprite_frame == 0)//정면-화난표정
        {
            if (this.teacher_sprite_move_init == false)
            {
                this.teacher_sprite_move_cnt = 5;
                this.teacher_sprite_move_init = true;

                this.teacher_rnd_list_cnt = 0;
                this.teacher_random_list = Teacher_Move_Random_Create();
            }

            this.teacher_sprite_move_cnt++;
            if ((this.teacher_sprite_move_cnt / 5) >= 1)
            {
                this.teacher_random_value1 = this.teacher_random_list[this.teacher_rnd_list_cnt];
                if (this.teacher_random_value1 == 1)
                {
                    this.teacher_sprite_frame = 1;
                    this.teacher_sprite_move_init = false;
                }
                else
                {
                    this.teacher_sprite_num = 3;
                }
                this.teacher_rnd_list_cnt++;
                this.teacher_sprite_move_cnt = 0;
            }
        }
        else if (this.teacher_sprite_frame == 1)//정면-표정무시-정면으로 고개 돌림
        {
            // Frames 1, 2, 4 and 5 each last five ticks, showing sprites 2, 1, 1 and 1 in turn,
            // and then advance to the next frame.
            this.teacher_sprite_num = 2;
            if (this.teacher_sprite_move_init == false)
            {
                this.teacher_sprite_move_cnt = 0;
                this.teacher_sprite_move_init = true;
            }

            this.teacher_sprite_move_cnt++;
            if ((this.teacher_sprite_move_cnt / 5) >= 1)
            {
                this.teacher_sprite_frame = 2;
                this.teacher_sprite_move_init = false;
            }
        }
        else if (this.teacher_sprite_frame == 2)//측면 60%-표정무시
        {
            this.teacher_sprite_num = 1;
            if (this.teacher_sprite_move_init == false)
            {
                this.teacher_sprite_move_cnt = 0;
                this.teacher_sprite_move_init = true;
            }

            this.teacher_sprite_move_cnt++;
            if ((this.teacher_sprite_move_cnt / 5) >= 1)
            {
                this.teacher_sprite_frame = 3;
                this.teacher_sprite_move_init = false;
            }
        }
        else if (this.teacher_sprite_frame == 3)//측면 100%-표정무시
        {
            // Turned-away state with sprite 0. Every fifth tick a 1-in-20 draw decides whether to
            // start turning back, so the state lasts 100 ticks on average.
            this.teacher_sprite_num = 0;
            if (this.teacher_sprite_move_init == false)
            {
                this.teacher_sprite_move_cnt = 0;
                this.teacher_sprite_move_init = true;
            }

            this.teacher_sprite_move_cnt++;
            if ((this.teacher_sprite_move_cnt / 5) >= 1)
            {
                teacher_random_value2 = Rand_Num.Next(0, 20);
                if (this.teacher_random_value2 == 1)
                {
                    this.teacher_sprite_frame = 4;
                    this.teacher_sprite_move_init = false;
                }

                this.teacher_sprite_move_cnt = 0;
            }
        }
        else if (this.teacher_sprite_frame == 4)//측면 60%-표정무시
        {
            this.teacher_sprite_num = 1;
            if (this.teacher_sprite_move_init == false)
            {
                this.teacher_sprite_move_cnt = 0;
                this.teacher_sprite_move_init = true;
            }

            this.teacher_sprite_move_cnt++;
            if ((this.teacher_sprite_move_cnt / 5) >= 1)
            {
                this.teacher_sprite_frame = 5;
                this.teacher_sprite_move_init = false;
            }
        }
        else if (this.teacher_sprite_frame == 5)//측면 30%-표정무시-정면으로 고개 돌림
        {
            this.teacher_sprite_num = 1;
            if (this.teacher_sprite_move_init == false)
            {
                this.teacher_sprite_move_cnt = 0;
                this.teacher_sprite_move_init = true;
            }

            this.teacher_sprite_move_cnt++;
            if ((this.teacher_sprite_move_cnt / 5) >= 1)
            {
                this.teacher_sprite_frame = 6;
                this.teacher_sprite_move_init = false;
            }
        }
        else if (this.teacher_sprite_frame == 6)//정면-표정풀림
        {
            // After five ticks of sprite 2, a 1-in-20 draw jumps straight back to frame 1 and
            // skips a facing period; otherwise frame 0 builds a fresh list.
            this.teacher_sprite_num = 2;
            if (this.teacher_sprite_move_init == false)
            {
                this.teacher_sprite_move_cnt = 0;
                this.teacher_sprite_move_init = true;
            }

            this.teacher_sprite_move_cnt++;
            if ((this.teacher_sprite_move_cnt / 5) >= 1)
            {
                teacher_random_value2 = Rand_Num.Next(0, 20);
                if (this.teacher_random_value2 == 1)
                {
                    this.teacher_sprite_frame = 1;
                    this.teacher_sprite_move_init = false;
                }
                else
                {
                    this.teacher_sprite_frame = 0;
                    this.teacher_sprite_move_init = false;
                }
            }
        }
    }

    void DrawAll()
    {
        // The bar turns yellow only when the gauge equals its cap, which Process ensures by
        // clamping; the full or half variant follows the item2 triple.
        if (life_gauge >= life_gauge_max)
        {
            if (this.item2_use_value1 == 3 && this.item2_use_value2 == 5 && this.item2_use_value3 == 7)
            {
                this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Strength_Bar").GetComponent<UISprite>().spriteName = "yellow_bar_full";
            }
            else
            {
                this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Strength_Bar").GetComponent<UISprite>().spriteName = "yellow_bar_half";
            }
        }
        else
        {
            if (this.item2_use_value1 == 3 && this.item2_use_value2 == 5 && this.item2_use_value3 == 7)
            {
                this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Strength_Bar").GetComponent<UISprite>().spriteName = "red_bar_full";
            }
            else
            {
                this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Strength_Bar").GetComponent<UISprite>().spriteName = "red_bar_half";
            }
        }

        // fillAmount is the gauge fraction, e.g. 200 of 400 gives 0.5. InitGame has set the cap to
        // 400 or 550 before any PROCESS tick, so the divisor is not zero.
        this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Strength_Bar").GetComponent<UISprite>().fillAmount = life_gauge / life_gauge_max;
        this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Score_Label").GetComponent<UILabel>().text = (score_cnt / 5).ToString();
        this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Teacher_Sprite").GetComponent<UISprite>().spriteName = "teacher" + teacher_sprite_num;

        //message 기본 세팅
        if (GlobalVars.Guser_item1_cnt >= 1 && GlobalVars.Ghack_prevent_item1_cnt < 3)
        {
            // Re-evaluated every tick, so the button disappears after the third use or when the
            // stock runs out.
            this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Item_Btn").gameObject.SetActive(true);
        }
        else
        {
            this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Item_Btn").gameObject.SetActive(false);
        }
        //message 기본 세팅

        //item1 message
        if (this.item1_use_value1 > 0 && this.item1_use_value2 > 0 && this.item1_use_value3 > 0 && this.item1_use_value1 == this.item1_use_value2 * 2 && this.item1_use_value1 == this.item1_use_value3 * 4)
        {
            // While item1 is active, the mirror ball and the trans_student sprites replace the
            // normal pair, and the item button switches to its second image.
            this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Item_Guard_Btn").gameObject.SetActive(true);
            this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Item_Btn").transform.FindChild("background").GetComponent<UISprite>().spriteName = "item2";
            this.PrefabPlay.transform.FindChild("Game_Play").FindChild("MirrorBall_Sprite").gameObject.SetActive(true);

            this.PrefabPlay.transform.FindChild("Game_Play").FindChild("MirrorBall_Sprite").GetComponent<UISprite>().spriteName = "me" + (student_sprite_num + 1);
            this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Student_Sprite").GetComponent<UISprite>().spriteName = "trans_student" + (student_sprite_num + 2);
        }
        else //기본 세팅
        {
            this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Item_Guard_Btn").gameObject.SetActive(false);
            this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Item_Btn").transform.FindChild("background").GetComponent<UISprite>().spriteName = "item1";

            // Without item1, TouchChk true shows the mirror ball with student2 or student3; false
            // shows student1 only.
            if (TouchChk == true)
            {
                this.PrefabPlay.transform.FindChild("Game_Play").FindChild("MirrorBall_Sprite").gameObject.SetActive(true);

                this.PrefabPlay.transform.FindChild("Game_Play").FindChild("MirrorBall_Sprite").GetComponent<UISprite>().spriteName = "me" + (student_sprite_num + 1);
                this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Student_Sprite").GetComponent<UISprite>().spriteName = "student" + (student_sprite_num + 2);
            }
            else
            {
                this.PrefabPlay.transform.FindChild("Game_Play").FindChild("MirrorBall_Sprite").gameObject.SetActive(false);
                this.PrefabPlay.transform.FindChild("Game_Play").FindChild("Student_Sprite").GetComponent<UISprite>().spriteName = "student1";
            }
        }
        //item1 message
    }

    /// <summary>
    /// Fixes the round's results; GameOver1 takes over on the next FixedUpdate. StopGame2 matches
    /// this except for its target status.
    /// </summary>
    void StopGame1()
    {
        // Unmutes and stops both teacher cues; the background source itself is stopped or swapped
        // later by the game-over method.
        this.GetComponent<AudioSource>().mute = false;
        if (this.Game_Play_Sound[0].GetComponent<AudioSource>().isPlaying == true)
        {
            this.Game_Play_Sound[0].GetComponent<AudioSource>().Stop();
        }
        if (this.Game_Play_Sound[1].GetComponent<AudioSource>().isPlaying == true)
        {
            this.Game_Play_Sound[1].GetComponent<AudioSource>().Stop();
        }

        // Seconds in the current segment plus any banked before an Item3_Restart.
        total_game_time = (long)(GlobalVars.GetCurrentMilliseconds() / 1000) - first_game_time + item3_game_time;

        score = score_cnt / 5;

        // Closes the last open segment without advancing Hack_prevent_hit, so GameScore's
        // inclusive loop covers every tick. If play resumes through Item3_Restart, the next logged
        // value overwrites this slot with the larger running count, and the sum still matches
        // score_cnt.
        Hack_prevent_array[Hack_prevent_hit] = Hack_prevent_maxsum;
        createBanner_chk1 = false;
        createBanner_chk2 = false;

        GlobalVars.GAME_STATUS = GlobalVars.GAMEOVER1;
        // Makes the next game-over tick run its one-time setup.
        gameover_first_chk = false;
    }

    /// <summary>
    /// Same as StopGame1, but it hands over to GameOver2.
    /// </summary>
    void StopGame2()
    {
        this.GetComponent<AudioSource>().mute = false;
        if (this.Game_Play_Sound[0].GetComponent<AudioSource>().isPlaying == true)
        {
            this.Game_Play_Sound[0].GetComponent<AudioSource>().Stop();
        }
        if (this.Game_Play_Sound[1].GetComponent<AudioSource>().isPlaying == true)
        {
            this.Game_Play_Sound[1].GetComponent<AudioSource>().Stop();
        }

        total_game_time = (long)(GlobalVars.GetCurrentMilliseconds() / 1000) - first_game_time + item3_game_time;

        score = score_cnt / 5;

        Hack_prevent_array[Hack_prevent_hit] = Hack_prevent_maxsum;
        createBanner_chk1 = false;
        createBanner_chk2 = false;

        GlobalVars.GAME_STATUS = GlobalVars.GAMEOVER2;
        gameover_first_chk = false;

    }

    void GameOver1()
    {
        // One-time setup on the first GameOver1 tick: stop the music, swap panels, hide every
        // label the timelines reveal later and reset the animation counters.
        if (gameover_first_chk == false)
        {
            if (this.GetComponent<AudioSource>().isPlaying == true)
            {
                this.GetComponent<AudioSource>().Stop();
            }

            this.PrefabPlay.transform.FindChild("Game_Play").gameObject.SetActive(false);
            this.PrefabPlay.transform.FindChild("Game_Ani").gameObject.SetActive(true);
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").FindChild("nawa_label1").gameObject.SetActive(false);
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").FindChild("nawa_label2").gameObject.SetActive(false);
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").FindChild("nawa_label3").gameObject.SetActive(false);
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Item_Scene1").FindChild("item_label1").GetComponent<UILabel>().enabled = false;
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Item_Scene1").FindChild("item_label2").GetComponent<UILabel>().enabled = false;
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Item_Scene2").FindChild("item_label1").gameObject.SetActive(false);
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Item_Scene2").FindChild("item_label2").gameObject.SetActive(false);
            this.PrefabPlay.transform.FindChild("Game_Score").gameObject.SetActive(true);
            // The score and medal labels show 99999 until GameScore replaces them with 0 on its
            // first tick.
            this.PrefabPlay.transform.FindChild("Game_Score").FindChild("Score_Label").GetComponent<UILabel>().text = "99999";
            this.PrefabPlay.transform.FindChild("Game_Score").FindChild("Medal_Label").GetComponent<UILabel>().text = "99999";

            gameover_time_cnt = 0;
            gameover_last_time = 0;
            over_ani_sprite_num = 0;
            over_ani_sprite_cnt = 0;
            gameover_ani_sprite_chk = false;

            GameMgr.instance.gamesave_information();
            // Consumes one stored item3 only on the first GameOver1 of a round, when the count is
            // 0. The count is raised afterward whether or not an item was used, so a game over
            // after a restart sees 2 and never consumes again.
            if (GlobalVars.Guser_item3_cnt >= 1 && GlobalVars.Ghack_prevent_item3_cnt == 0)
            {
                GlobalVars.Guser_item3_cnt--;
                if (GlobalVars.Guser_item3_cnt <= 0)
                {
                    GlobalVars.Guser_item3_cnt = 0;
                }
                PlayerPrefs.SetInt("User_Item3_Cnt", GlobalVars.Guser_item3_cnt);

                item3_use_value1 = 3;
                item3_use_value2 = 5;
                item3_use_value3 = 7;
                item3_use_cnt++;
            }

            GlobalVars.Ghack_prevent_item3_cnt++;
            PlayerPrefs.SetInt("Hack_Prevent_Item3_Cnt", GlobalVars.Ghack_prevent_item3_cnt);
            GameMgr.instance.gamesave_information();
            gameover_first_chk = true;
        }

        gameover_time_cnt++;

        //over ani sprite
        if (gameover_ani_sprite_chk == false)
        {
            // Bounces over_ani_sprite_cnt between 0 and 39 in steps of 3 (3, 6, …, 39, 36, …, 0)
            // and maps it by tens to frame 0–3 for the Ani_Scene sprite, e.g. 27 gives 2 and 39
            // gives 3.
            over_ani_sprite_cnt += 3;
        }
        else
        {
            over_ani_sprite_cnt -= 3;
        }

        if (over_ani_sprite_cnt >= 39)
        {
            gameover_ani_sprite_chk = true;
        }
        else if (over_ani_sprite_cnt <= 0)
        {
            gameover_ani_sprite_chk = false;
        }

        over_ani_sprite_num = (over_ani_sprite_cnt % 40) / 10;
        //over ani sprite

        if (GlobalVars.Ghack_prevent_item3_cnt == 1 && this.item3_use_value1 == 3 && this.item3_use_value2 == 5 && this.item3_use_value3 == 7)
        {
            // First game over with item3 consumed: the 750-tick item animation plays, then
            // Item3_Restart resumes play without the +20 pause. The helper sets gameover_last_time
            // before the comparison, which matters on the first tick, when setup has left it at 0.
            // This path makes no ad calls, so it does not count toward the interstitial counter.
            GameOver1_item3_ani1();
            if (gameover_time_cnt >= gameover_last_time) //첫번째 item3 게임오버
            {
                this.Item3_Restart();
            }
        }
        else if (GlobalVars.Ghack_prevent_item3_cnt == 2 && this.item3_use_value1 == 3 && this.item3_use_value2 == 5 && this.item3_use_value3 == 7)
        {
            // Second game over after a restart: a shorter animation, then the score screen at tick
            // 350.
            GameOver1_item3_ani2();

            if (gameover_time_cnt >= gameover_last_time + 20) //두번째 item3 게임오버
            {
                // A false flag lets GameScore run its one-time scoring on its first tick.
                gamescore_first_chk = false;
                GlobalVars.GAME_STATUS = GlobalVars.GAMESCORE;
            }
        }
        else
        {
            // Normal path; the variant comes from nawa_ani_main_cnt and nawa_ani_sub_cnt.
            GameOver1_ani();

            if (gameover_time_cnt >= gameover_last_time + 20)
            {
                // Advances the variant for the next round, only on leaving: main goes 0→1→2→3→0,
                // and sub flips each time main wraps, so variants 2 and 3 alternate their two
                // forms every fourth normal game over.
                if (nawa_ani_main_cnt >= 3)
                {
                    nawa_ani_main_cnt = 0;

                    if (nawa_ani_sub_cnt == 0)
                    {
                        nawa_ani_sub_cnt = 1;
                    }
                    else
                    {
                        nawa_ani_sub_cnt = 0;
                    }
                }
                else
                {
                    nawa_ani_main_cnt++;
                }

                gamescore_first_chk = false;
                GlobalVars.GAME_STATUS = GlobalVars.GAMESCORE;
            }
        }
    }

    /// <summary>
    /// Time-over sequence after the gauge empties. It never touches item3 and always moves to the
    /// score screen at tick 300.
    /// </summary>
    public void GameOver2()
    {
        if (gameover_first_chk == false)
        {
            if (this.GetComponent<AudioSource>().isPlaying == true)
            {
                this.GetComponent<AudioSource>().Stop();
            }

            // A non-looping clip: during ticks 1–249 it is started whenever it is not playing, so
            // a clip shorter than that period plays again.
            this.GetComponent<AudioSource>().clip = BGM_Timeover_Sound;
            this.GetComponent<AudioSource>().volume = 1f;
            this.GetComponent<AudioSource>().loop = false;

            this.PrefabPlay.transform.FindChild("Game_Play").gameObject.SetActive(false);
            this.PrefabPlay.transform.FindChild("Game_Ani").gameObject.SetActive(true);
            this.PrefabPlay.transform.FindChild("Game_Score").gameObject.SetActive(true);
            this.PrefabPlay.transform.FindChild("Game_Score").FindChild("Score_Label").GetComponent<UILabel>().text = "99999";
            this.PrefabPlay.transform.FindChild("Game_Score").FindChild("Medal_Label").GetComponent<UILabel>().text = "99999";

            gameover_time_cnt = 0;

            gameover_first_chk = true;
        }

        gameover_time_cnt++;

        if (gameover_time_cnt >= 1 && gameover_time_cnt < 250)
        {
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Timeover").gameObject.SetActive(true);
            if (this.GetComponent<AudioSource>().isPlaying == false)
            {
                this.GetComponent<AudioSource>().Play();
            }
        }

        // Counts the interstitial on the first tick, with the guard keeping it to one count; the
        // banner follows from tick 270.
        if (gameover_time_cnt >= 1)
        {
            this.Admob_CreateInterstitial();
        }

        if (gameover_time_cnt >= 270)
        {
            this.Admob_CreateBanner();
        }

        // At tick 300 the music stops and the score screen takes over.
        if (gameover_time_cnt >= 300)
        {
            if (this.GetComponent<AudioSource>().isPlaying == true)
            {
                this.GetComponent<AudioSource>().Stop();
            }

            gamescore_first_chk = false;
            GlobalVars.GAME_STATUS = GlobalVars.GAMESCORE;
        }
    }

    /// <summary>
    /// Runs on every GAMESCORE tick. The first tick checks, saves and awards; every tick advances
    /// the count-up labels and sets the medal sprite.
    /// </summary>
    public void GameScore()
    {
        if (gamescore_first_chk == false)
        {
            // Re-registers the back-key handler with id 3 for the duration of the score screen.
            GameMgr.instance.System_Backkey_delete();
            GameMgr.instance.System_Backkey_insert(3); //점수판 라벨

            this.PrefabPlay.transform.FindChild("Game_Ani").gameObject.SetActive(false);
            this.PrefabPlay.transform.FindChild("Game_Score").FindChild("Score_Label").GetComponent<UILabel>().text = "0";
            this.PrefabPlay.transform.FindChild("Game_Score").FindChild("Medal_Label").GetComponent<UILabel>().text = "0";
            this.PrefabPlay.transform.FindChild("Game_Score").FindChild("Best_Label").gameObject.SetActive(false);

            // Zeroes medal_cnt and medal_type first, so if the check below fails, no medals are
            // granted and the animation shows 0.
            this.Receive_Medal_cnt(0);

            int temp_hack_prevent_hit = 0;
            int temp_hack_prevent_maxnum = 0;
            int temp_hack_prevent_sumnum = 0;

            // Inclusive to Hack_prevent_hit because the stop method wrote the last segment into
            // that slot. It sums all logged segments and keeps the longest one.
            for (int i = 0; i <= Hack_prevent_hit; i++)
            {
                temp_hack_prevent_hit++;

                if (Hack_prevent_array[i] > temp_hack_prevent_maxnum)
                {
                    temp_hack_prevent_maxnum = Hack_prevent_array[i];
                }
                temp_hack_prevent_sumnum += Hack_prevent_array[i];
            }

            //핵 방지 시스템 ver.3
            if (temp_hack_prevent_sumnum / 5 == GamePlay_Scr.instance.score_cnt / 5 && (int)(this.Hack_prevent_score1 * 2) / 5 == GamePlay_Scr.instance.score_cnt / 5 && (int)(this.Hack_prevent_score2 * 4) / 5 == GamePlay_Scr.instance.score_cnt / 5)
            {
                // Reached only when the segment sum, the doubled score1 and the quadrupled score2
                // all give the same displayed score as score_cnt / 5. Otherwise nothing is saved
                // or awarded, although the animated score still counts up to the full value.
                GameMgr.instance.gamesave_information();

                // Because the test is >=, tying the best score also rewrites it and the list.
                if (GamePlay_Scr.instance.score_cnt / 5 >= GlobalVars.Guser_best_score)
                {
                    PlayerPrefs.SetInt("User_Reg_Score_Chk", 1); //리그스코어에 등록된 점수입니다.

                    PlayerPrefs.SetInt("User_Best_Score", score_cnt / 5);

                    // The saved list is cleared and afterward holds only this round's entry.
                    GlobalVars.Guser_score_List.Clear();
                     
                    post_score_entry temp_data = new post_score_entry();
                    temp_data.p_score = this.score.ToString();
                    temp_data.p_item1_use_cnt = this.item1_use_cnt.ToString();
                    temp_data.p_item2_use_cnt = this.item2_use_cnt.ToString();
                    temp_data.p_item3_use_cnt = this.item3_use_cnt.ToString();
                    temp_data.p_hit = Hack_prevent_hit.ToString();
                    temp_data.p_maxsum = (temp_hack_prevent_maxnum / 5).ToString();

                    // The seconds are added to a fixed DateTime only so they can be formatted as
                    // clock time. For example, 65 s gives "01:05" and 3725 s gives "01:02:05".
                    TimeSpan temp_time = TimeSpan.FromMilliseconds(total_game_time * 1000);
                    DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0) + temp_time;

                    if (int.Parse(dt.ToString("HH")) > 0)
                    {
                        temp_data.p_gametime = dt.ToString("HH:mm:ss");
                    }
                    else
                    {
                        temp_data.p_gametime = dt.ToString("mm:ss");
                    }

                    temp_data.p_game_ver = GlobalVars.Ggame_ver.ToString();
                    temp_data.p_ndate_value = DateTime.Now.ToString("yyyyMMdd");

                    GlobalVars.Guser_score_List.Add(temp_data);

                    GameMgr.instance.SaveData("User_Score_List", GlobalVars.Guser_score_List);

                    this.PrefabPlay.transform.FindChild("Game_Score").FindChild("Best_Label").gameObject.SetActive(true);
                }

                // GameMgr's medal check and init run before the totals change, and
                // Hack_Prevent_Medal_Make runs after, bracketing the update.
                if (GameMgr.instance.Hack_Prevent_Medal_Chk() == true)
                {
                    GameMgr.instance.Hack_Prevent_Medal_Init();
                }

                // Recomputes the medals from the real score; this replaces the zeros set earlier.
                this.Receive_Medal_cnt(GamePlay_Scr.instance.score_cnt / 5);

                if (this.medal_type == 0)
                {
                    // The compound assignment updates the GlobalVars total and saves the new value
                    // in one step: 10 bronze plus 3 stores 13.
                    PlayerPrefs.SetInt("User_Bronze_Medal", GlobalVars.Guser_bronze_medal += this.medal_cnt);
                }
                else if (this.medal_type == 1)
                {
                    PlayerPrefs.SetInt("User_Silver_Medal", GlobalVars.Guser_silver_medal += this.medal_cnt);
                }
                else if (this.medal_type == 2)
                {
                    PlayerPrefs.SetInt("User_Gold_Medal", GlobalVars.Guser_gold_medal += this.medal_cnt);
                }

                GameMgr.instance.Hack_Prevent_Medal_Make();
            }

            tmp_ani_score = 0;
            tmp_ani_medal = 0;

            // On every fourth counted game over, hide the banner, roll a prize and restart the
            // count.
            if (GameMain_Scr.instance.game_interstitial_cnt >= 4)
            {
                GameMain_Scr.instance.Banner_Hide();
                this.game_prize_process();
                GameMain_Scr.instance.game_interstitial_cnt = 0;
            }

            gamescore_first_chk = true;
        }

        //score message ani process
        if (GamePlay_Scr.instance.score_cnt / 5 > tmp_ani_score)
        {
            // The step is score/100 + 1 per tick, so even large scores finish in about 100 ticks;
            // a score of 1234 climbs by 13 and needs about 95 ticks. Once at or past the target,
            // the label is set to the exact value.
            tmp_ani_score += (GamePlay_Scr.instance.score_cnt / 5 / 100 + 1);
        }
        else if (GamePlay_Scr.instance.score_cnt / 5 <= tmp_ani_score)
        {
            tmp_ani_score = GamePlay_Scr.instance.score_cnt / 5;
        }

        // medal_cnt is at most 3, so this counts up by 1 per tick.
        if (medal_cnt > tmp_ani_medal)
        {
            tmp_ani_medal += (this.medal_cnt / 100 + 1);
        }
        else if (medal_cnt <= tmp_ani_medal)
        {
            tmp_ani_medal = this.medal_cnt;
        }

        this.PrefabPlay.transform.FindChild("Game_Score").FindChild("Score_Label").GetComponent<UILabel>().text = tmp_ani_score.ToString();
        this.PrefabPlay.transform.FindChild("Game_Score").FindChild("Medal_Label").GetComponent<UILabel>().text = tmp_ani_medal.ToString();
        //score message ani process

        if (this.medal_type == 0)
        {
            // The sprite numbering runs opposite to the type: types 0, 1 and 2 show score_medal3,
            // score_medal2 and score_medal1.
            this.PrefabPlay.transform.FindChild("Game_Score").FindChild("Medal_Sprite").GetComponent<UISprite>().spriteName = "score_medal3";
        }
        else if (this.medal_type == 1)
        {
            this.PrefabPlay.transform.FindChild("Game_Score").FindChild("Medal_Sprite").GetComponent<UISprite>().spriteName = "score_medal2";
        }
        else if (this.medal_type == 2)
        {
            this.PrefabPlay.transform.FindChild("Game_Score").FindChild("Medal_Sprite").GetComponent<UISprite>().spriteName = "score_medal1";
        }
    }

    void FixedUpdate()
    {
        // Drives the whole class at the fixed-update rate. READY and RESTART do nothing here, so a
        // round starts only once GameStart sets PROCESS.
        switch (GlobalVars.GAME_STATUS)
        {
        
            case GlobalVars.READY:
                break;
            case GlobalVars.PROCESS:
                // Fixed order: input and gauge first, then the teacher state, then drawing, so
                // each frame shows the results of this tick.
                Process();
                Teacher_Move();
                DrawAll();
                break;
            case GlobalVars.GAMEOVER1:
                GameOver1();
                break;
            case GlobalVars.GAMEOVER2:
                GameOver2();
                break;
            case GlobalVars.RESTART:
                break;
            case GlobalVars.GAMESCORE:
                GameScore();
                break;
        }
    }

    /// <summary>
    /// Variant table for the normal GameOver1 path. Each variant shows Nawa_Scene from tick 1,
    /// reveals a label with a first cue at tick 80, plays a second cue, then switches to the
    /// bouncing Ani_Scene sprite. It counts an interstitial from tick 1, requests a banner near the
    /// end and sets gameover_last_time, which GameOver1 extends by 20 ticks.
    /// </summary>
    void GameOver1_ani()
    {
        //Main
        if (nawa_ani_main_cnt == 0)
        {
            // Variant 0: Nawa_Scene on ticks 1–149, Ani_Scene on 151–279, cues Game_Play_Sound[2]
            // at 80 and [3] at 130, banner from 280, leaving at 330.
            if (gameover_time_cnt >= 1 && gameover_time_cnt < 150)
            {
                this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(true);
            }
            else if (gameover_time_cnt > 150 && gameover_time_cnt < 280)
            {
                this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(false);
                this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Scene").gameObject.SetActive(true);
                this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Scene").FindChild("ani_sprite").GetComponent<UISprite>().spriteName = "ani1_" + over_ani_sprite_num;
            }

            if (gameover_time_cnt >= 80 && gameover_time_cnt < 150)
            {
                this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").FindChild("nawa_label1").gameObject.SetActive(true);
            }

            if (gameover_time_cnt == 80)
            {
                if (this.Game_Play_Sound[2].GetComponent<AudioSource>().isPlaying == false)
                    this.Game_Play_Sound[2].GetComponent<AudioSource>().Play();
            }
            else if (gameover_time_cnt == 130)
            {
                if (this.Game_Play_Sound[3].GetComponent<AudioSource>().isPlaying == false)
                    this.Game_Play_Sound[3].GetComponent<AudioSource>().Play();
            }
            if (gameover_time_cnt >= 1)
            {
                this.Admob_CreateInterstitial();
            }

            if (gameover_time_cnt >= 280)
            {
                this.Admob_CreateBanner();
            }

            gameover_last_time = 310;
        }
        else if (nawa_ani_main_cnt == 1)
        {
            // Variant 1: Ani_Scene on ticks 151–269, second cue [4], banner from 270, leaving at
            // 320.
            if (gameover_time_cnt >= 1 && gameover_time_cnt < 150)
            {
                this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(true);
            }
            else if (gameover_time_cnt > 150 && gameover_time_cnt < 270)
            {
                this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(false);
                this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Scene").gameObject.SetActive(true);
                this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Scene").FindChild("ani_sprite").GetComponent<UISprite>().spriteName = "ani1_" + over_ani_sprite_num;
            }

            if (gameover_time_cnt >= 80 && gameover_time_cnt < 150)
            {
                this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").FindChild("nawa_label1").gameObject.SetActive(true);
            }

            if (gameover_time_cnt == 80)
            {
                if (this.Game_Play_Sound[2].GetComponent<AudioSource>().isPlaying == false)
                    this.Game_Play_Sound[2].GetComponent<AudioSource>().Play();
            }
            else if (gameover_time_cnt == 130)
            {
                if (this.Game_Play_Sound[4].GetComponent<AudioSource>().isPlaying == false)
                    this.Game_Play_Sound[4].GetComponent<AudioSource>().Play();
            }

            if (gameover_time_cnt >= 1)
            {
                this.Admob_CreateInterstitial();
            }

            if (gameover_time_cnt >= 270)
            {
                this.Admob_CreateBanner();
            }

            gameover_last_time = 300;
        }
        else if (nawa_ani_main_cnt == 2)
        {
            // Variant 2: sub picks the cue pair [5]/[6] or [9]/[10] at ticks 80 and 180. Both
            // forms show Nawa_Scene to 179 with nawa_label2, Ani_Scene on 181–299, banner from
            // 300, leaving at 350.
            if (nawa_ani_sub_cnt == 0)
            {
                if (gameover_time_cnt >= 1 && gameover_time_cnt < 180)
                {
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(true);
                }
                else if (gameover_time_cnt > 180 && gameover_time_cnt < 300)
                {
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(false);
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Scene").gameObject.SetActive(true);
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Scene").FindChild("ani_sprite").GetComponent<UISprite>().spriteName = "ani1_" + over_ani_sprite_num;
                }

                if (gameover_time_cnt >= 80 && gameover_time_cnt < 180)
                {
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").FindChild("nawa_label2").gameObject.SetActive(true);
                }

                if (gameover_time_cnt == 80)
                {
                    if (this.Game_Play_Sound[5].GetComponent<AudioSource>().isPlaying == false)
                        this.Game_Play_Sound[5].GetComponent<AudioSource>().Play();
                }
                else if (gameover_time_cnt == 180)
                {
                    if (this.Game_Play_Sound[6].GetComponent<AudioSource>().isPlaying == false)
                        this.Game_Play_Sound[6].GetComponent<AudioSource>().Play();
                }

                if (gameover_time_cnt >= 1)
                {
                    this.Admob_CreateInterstitial();
                }

                if (gameover_time_cnt >= 300)
                {
                    this.Admob_CreateBanner();
                }

                gameover_last_time = 330;
            }
            else
            {
                if (gameover_time_cnt >= 1 && gameover_time_cnt < 180)
                {
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(true);
                }
                else if (gameover_time_cnt > 180 && gameover_time_cnt < 300)
                {
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(false);
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Scene").gameObject.SetActive(true);
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Scene").FindChild("ani_sprite").GetComponent<UISprite>().spriteName = "ani1_" + over_ani_sprite_num;
                }

                if (gameover_time_cnt >= 80 && gameover_time_cnt < 180)
                {
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").FindChild("nawa_label2").gameObject.SetActive(true);
                }

                if (gameover_time_cnt == 80)
                {
                    if (this.Game_Play_Sound[9].GetComponent<AudioSource>().isPlaying == false)
                        this.Game_Play_Sound[9].GetComponent<AudioSource>().Play();
                }
                else if (gameover_time_cnt == 180)
                {
                    if (this.Game_Play_Sound[10].GetComponent<AudioSource>().isPlaying == false)
                        this.Game_Play_Sound[10].GetComponent<AudioSource>().Play();
                }

                if (gameover_time_cnt >= 1)
                {
                    this.Admob_CreateInterstitial();
                }

                if (gameover_time_cnt >= 300)
                {
                    this.Admob_CreateBanner();
                }

                gameover_last_time = 330;

            }
        }
        else if (nawa_ani_main_cnt == 3)
        {
            // Variant 3: sub 0 uses cues [7]/[8] with variant 2's timings. Sub 1 runs shorter,
            // with Nawa_Scene to 159, Ani_Scene on 161–279, cues [11]/[12] at 80 and 140, banner
            // from 280, leaving at 330.
            if (nawa_ani_sub_cnt == 0)
            {
                if (gameover_time_cnt >= 1 && gameover_time_cnt < 180)
                {
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(true);
                }
                else if (gameover_time_cnt > 180 && gameover_time_cnt < 300)
                {
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(false);
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Scene").gameObject.SetActive(true);
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Scene").FindChild("ani_sprite").GetComponent<UISprite>().spriteName = "ani1_" + over_ani_sprite_num;
                }

                if (gameover_time_cnt >= 80 && gameover_time_cnt < 180)
                {
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").FindChild("nawa_label2").gameObject.SetActive(true);
                }


                if (gameover_time_cnt == 80)
                {
                    if (this.Game_Play_Sound[7].GetComponent<AudioSource>().isPlaying == false)
                        this.Game_Play_Sound[7].GetComponent<AudioSource>().Play();
                }
                else if (gameover_time_cnt == 180)
                {
                    if (this.Game_Play_Sound[8].GetComponent<AudioSource>().isPlaying == false)
                        this.Game_Play_Sound[8].GetComponent<AudioSource>().Play();
                }

                if (gameover_time_cnt >= 1)
                {
                    this.Admob_CreateInterstitial();
                }

                if (gameover_time_cnt >= 300)
                {
                    this.Admob_CreateBanner();
                }

                gameover_last_time = 330;
            }
            else
            {
                if (gameover_time_cnt >= 1 && gameover_time_cnt < 160)
                {
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(true);
                }
                else if (gameover_time_cnt > 160 && gameover_time_cnt < 280)
                {
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(false);
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Scene").gameObject.SetActive(true);
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Scene").FindChild("ani_sprite").GetComponent<UISprite>().spriteName = "ani1_" + over_ani_sprite_num;
                }

                if (gameover_time_cnt >= 80 && gameover_time_cnt < 160)
                {
                    this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").FindChild("nawa_label2").gameObject.SetActive(true);
                }

                if (gameover_time_cnt == 80)
                {
                    if (this.Game_Play_Sound[11].GetComponent<AudioSource>().isPlaying == false)
                        this.Game_Play_Sound[11].GetComponent<AudioSource>().Play();
                }
                else if (gameover_time_cnt == 140)
                {
                    if (this.Game_Play_Sound[12].GetComponent<AudioSource>().isPlaying == false)
                        this.Game_Play_Sound[12].GetComponent<AudioSource>().Play();
                }

                if (gameover_time_cnt >= 1)
                {
                    this.Admob_CreateInterstitial();
                }

                if (gameover_time_cnt >= 280)
                {
                    this.Admob_CreateBanner();
                }

                gameover_last_time = 310;
            }
        }
    }

    /// <summary>
    /// Public handler gated by the same rule as Item_Btn's visibility. It consumes one stored
    /// item1, counts the use toward the per-round limit of three and starts a 125-tick effect;
    /// pressing again while the effect is active restarts the full 125 ticks.
    /// </summary>
    public void GamePlay_Item1_Use_Btn()
    {
        GameMgr.instance.gamesave_information();
        if (GlobalVars.Guser_item1_cnt >= 1 && GlobalVars.Ghack_prevent_item1_cnt < 3)
        {
            if (this.Game_Effect_Sound[6].GetComponent<AudioSource>().isPlaying == false)
            {
                this.Game_Effect_Sound[6].GetComponent<AudioSource>().Play();
            }

            GlobalVars.Guser_item1_cnt--;
            if (GlobalVars.Guser_item1_cnt <= 0)
            {
                GlobalVars.Guser_item1_cnt = 0;
            }
            PlayerPrefs.SetInt("User_Item1_Cnt", GlobalVars.Guser_item1_cnt);
            GlobalVars.Ghack_prevent_item1_cnt++;
            PlayerPrefs.SetInt("Hack_Prevent_Item1_Cnt", GlobalVars.Ghack_prevent_item1_cnt);

            // 125, 62.5 and 31.25 keep the 1 : ½ : ¼ ratio that Process and DrawAll check; any
            // other triple would not count as active.
            item1_use_value1 = 5 * 5 * 5;
            item1_use_value2 = 62.5f;
            item1_use_value3 = 31.25f;

            item1_use_cnt++;
        }
        GameMgr.instance.gamesave_information();
    }

    /// <summary>
    /// Timeline for the first game over with item3: Nawa_Scene to tick 159, Item_Scene1 on 161–419
    /// with labels at 200 and 300, Item_Scene2 on 421–729 with labels at 450 and 680, each with a
    /// cue. gameover_last_time 750 is where GameOver1 calls Item3_Restart.
    /// </summary>
    void GameOver1_item3_ani1()
    {
        if (gameover_time_cnt >= 1 && gameover_time_cnt < 160)
        {
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(true);
        }
        else if (gameover_time_cnt > 160 && gameover_time_cnt < 420)
        {
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(false);
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Item_Scene1").gameObject.SetActive(true);
        }
        else if (gameover_time_cnt > 420 && gameover_time_cnt < 730)
        {
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Item_Scene1").gameObject.SetActive(false);
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Item_Scene2").gameObject.SetActive(true);
        }


        if (gameover_time_cnt >= 80 && gameover_time_cnt < 130)
        {
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").FindChild("nawa_label1").gameObject.SetActive(true);
        }

        if (gameover_time_cnt >= 200 && gameover_time_cnt < 300)
        {
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Item_Scene1").FindChild("item_label1").GetComponent<UILabel>().enabled = true;
        }

        if (gameover_time_cnt >= 300 && gameover_time_cnt < 400)
        {
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Item_Scene1").FindChild("item_label2").GetComponent<UILabel>().enabled = true;
        }

        if (gameover_time_cnt >= 450 && gameover_time_cnt < 500)
        {
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Item_Scene2").FindChild("item_label1").gameObject.SetActive(true);
        }

        if (gameover_time_cnt >= 680 && gameover_time_cnt < 730)
        {
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Item_Scene2").FindChild("item_label2").gameObject.SetActive(true);
        }



        if (gameover_time_cnt == 80)
        {
            if (this.Game_Play_Sound[2].GetComponent<AudioSource>().isPlaying == false)
                this.Game_Play_Sound[2].GetComponent<AudioSource>().Play();
        }
        else if (gameover_time_cnt == 200)
        {
            if (this.Game_Effect_Sound[0].GetComponent<AudioSource>().isPlaying == false)
                this.Game_Effect_Sound[0].GetComponent<AudioSource>().Play();
        }
        else if (gameover_time_cnt == 300)
        {
            if (this.Game_Effect_Sound[1].GetComponent<AudioSource>().isPlaying == false)
                this.Game_Effect_Sound[1].GetComponent<AudioSource>().Play();
        }
        else if (gameover_time_cnt == 450)
        {
            if (this.Game_Effect_Sound[2].GetComponent<AudioSource>().isPlaying == false)
                this.Game_Effect_Sound[2].GetComponent<AudioSource>().Play();
        }
        else if (gameover_time_cnt == 680)
        {
            if (this.Game_Effect_Sound[3].GetComponent<AudioSource>().isPlaying == false)
                this.Game_Effect_Sound[3].GetComponent<AudioSource>().Play();
        }

        gameover_last_time = 750;
    }

    /// <summary>
    /// Shorter timeline for the second game over after a restart: label and cue from tick 60,
    /// Game_Effect_Sound[4] at 120, Ani_Scene on 151–299, banner at 300; GameOver1 moves to the
    /// score screen at 350.
    /// </summary>
    void GameOver1_item3_ani2()
    {
        if (gameover_time_cnt >= 1 && gameover_time_cnt < 150)
        {
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(true);
        }
        else if (gameover_time_cnt > 150 && gameover_time_cnt < 300)
        {
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").gameObject.SetActive(false);
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Scene").gameObject.SetActive(true);
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Ani_Scene").FindChild("ani_sprite").GetComponent<UISprite>().spriteName = "ani1_" + over_ani_sprite_num;
        }


        if (gameover_time_cnt >= 60 && gameover_time_cnt < 150)
        {
            this.PrefabPlay.transform.FindChild("Game_Ani").FindChild("Nawa_Scene").FindChild("nawa_label1").gameObject.SetActive(true);
        }

        if (gameover_time_cnt == 60)
        {
            if (this.Game_Play_Sound[2].GetComponent<AudioSource>().isPlaying == false)
                this.Game_Play_Sound[2].GetComponent<AudioSource>().Play();
        }
        else if (gameover_time_cnt == 120)
        {
            if (this.Game_Effect_Sound[4].GetComponent<AudioSource>().isPlaying == false)
                this.Game_Effect_Sound[4].GetComponent<AudioSource>().Play();
        }

        if (gameover_time_cnt >= 1)
        {
            this.Admob_CreateInterstitial();
        }

        if (gameover_time_cnt >= 300)
        {
            this.Admob_CreateBanner();
        }

        gameover_last_time = 330;
    }

    /// <summary>
    /// Maps a displayed score to one medal type and count: below 300 none, 300–499 three of type 0,
    /// 500–699 one of type 1, 700–899 three of type 1, 900–1199 one of type 2, 1200 or more three
    /// of type 2. For example, 650 gives one type-1 medal. A negative input keeps the zeros set at
    /// the top.
    /// </summary>
    void Receive_Medal_cnt(int temp_score)
    {
        medal_cnt = 0;
        medal_type = 0;

        if (temp_score >= 0 && temp_score < 300)
        {
            medal_cnt = 0;
            medal_type = 0;
        }
        else if (temp_score >= 300 && temp_score < 500)
        {
            medal_cnt = 3;
            medal_type = 0;
        }
        else if (temp_score >= 500 && temp_score < 700)
        {
            medal_cnt = 1;
            medal_type = 1;
        }
        else if (temp_score >= 700 && temp_score < 900)
        {
            medal_cnt = 3;
            medal_type = 1;
        }
        else if (temp_score >= 900 && temp_score < 1200)
        {
            medal_cnt = 1;
            medal_type = 2;
        }
        else if (temp_score >= 1200)
        {
            medal_cnt = 3;
            medal_type = 2;
        }
    }

    /// <summary>
    /// Stops every playing source in both arrays; the background music on this object is left as it
    /// is.
    /// </summary>
    public void Effect_Sound_Off()
    {
        for (int i = 0; i < this.Game_Play_Sound.Length; i++)
        {
            if (this.Game_Play_Sound[i].GetComponent<AudioSource>().isPlaying == true)
            {
                this.Game_Play_Sound[i].GetComponent<AudioSource>().Stop();
            }
        }

        for (int i = 0; i < this.Game_Effect_Sound.Length; i++)
        {
            if (this.Game_Effect_Sound[i].GetComponent<AudioSource>().isPlaying == true)
            {
                this.Game_Effect_Sound[i].GetComponent<AudioSource>().Stop();
            }
        }
    }

    /// <summary>
    /// Called from GameScore on every fourth counted game over; it stores the prize in GameMain_Scr
    /// and opens a popup.
    /// </summary>
    public void game_prize_process()
    {
        GameMain_Scr.instance.game_prize_value = 0;
        GameMain_Scr.instance.hack_prevent_prize_value5 = 0;
        GameMain_Scr.instance.hack_prevent_prize_value25 = 0;

        // A roll of 19 gives 5, 18 gives 3, 16–17 give 2 and 0–15 give 1, so 16 rolls in 20 give a
        // prize of 1.
        int temp_rand = Rand_Num.Next(0, 20);
        if (temp_rand == 19)
        {
            GameMain_Scr.instance.game_prize_value = 5;
        }
        else if (temp_rand == 18)
        {
            GameMain_Scr.instance.game_prize_value = 3;
        }
        else if (temp_rand == 17)
        {
            GameMain_Scr.instance.game_prize_value = 2;
        }
        else if (temp_rand == 16)
        {
            GameMain_Scr.instance.game_prize_value = 2;
        }
        else
        {
            GameMain_Scr.instance.game_prize_value = 1;
        }

        // Stored alongside as value / 2 and value / 4, e.g. a prize of 3 gives 1.5 and 0.75.
        GameMain_Scr.instance.hack_prevent_prize_value5 = GameMain_Scr.instance.game_prize_value / 2.0f;
        GameMain_Scr.instance.hack_prevent_prize_value25 = GameMain_Scr.instance.game_prize_value / 4.0f;
        // Sets the menu id, then opens GameMgr's Menu1 popup with the prize count in its second
        // text.
        GlobalVars.Gmenu_num = 1;
        GameMgr.instance.Menu1(false, true, false, "보너스 획득!", "동메달 " + GameMain_Scr.instance.game_prize_value + "개 받기");
    }
}
