/*
 * Plays the title and whole rounds through the Game harness. A round runs by pressing or releasing
 * Touch_Area and advancing frames or seconds; fixed waits let the game over pass through its
 * stages to the score board. Tests read GlobalVars.GAME_STATUS, saved prefs, the score list file
 * in the data folder and lines printed for sounds, ads and toasts. SavedProgress restarts on the
 * same data folder, and ScreenFitting calls the orientation handlers after changing the screen
 * size.
 */
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>The title, a round of play, items, the bonus, the back key, saved progress and screen
/// fitting.</summary>
public class PlayTests
{
	const string Play = "Game_Main/Game_Start/";

	[Fact]
	public void Launch_FitsTheTitleToTheScreenWithFirstRunSaves()
	{
		// A fresh data folder counts as a first run, which saves 10 silver and 10 bronze with
		// their guard values, and the UI root takes the screen height of 960.
		using (var game = new Game(screenHeight: 960))
		{
			Assert.Equal(960, ((UIRoot)Object.FindObjectOfType(typeof(UIRoot))).manualHeight);
			Assert.Equal(10, game.Pref("User_Silver_Medal"));
			Assert.Equal(10, game.Pref("User_Bronze_Medal"));
			Assert.Equal(5f, PlayerPrefs.GetFloat("Hack_Prevent_Silver5"));
			Assert.Equal(2.5f, PlayerPrefs.GetFloat("Hack_Prevent_Bronze25"));
			Assert.Equal(1, GlobalVars.Gmain_sound_num);
			Assert.True(game.Shown("Game_Main/Main_Menu/Balloon_Label1"));
			Assert.False(game.Shown("Game_Main/Main_Menu/Balloon_Label2"));
			Assert.True(game.Printed("[sound] MainSori1"));
			Assert.True(AdMobAndroid.isInterstitialReady());
		}
	}

	[Fact]
	public void Round_CaughtDancingEndsOnScoreBoardWithNewBest()
	{
		using (var game = new Game())
		{
			game.Click("Game_Main/Main_Menu/Start_Btn_Open");
			Assert.True(game.Shown(Play + "Game_Play"));
			// More than 700 short presses, each a segment of the tamper check.
			for (int i = 0; i < 701; i++)
			{
				game.Do("release " + Game.Root + Play + "Game_Play/Touch_Area");
				game.Wait(0.02f);
				game.Do("press " + Game.Root + Play + "Game_Play/Touch_Area");
				game.Wait(0.02f);
			}
			game.PlayUntilOver(dance: true);
			// Being caught sets GAMEOVER1 at once; the 8 s wait reaches GAMESCORE and 2 s more
			// come before the labels are read.
			Assert.Equal(GlobalVars.GAMEOVER1, GlobalVars.GAME_STATUS);
			game.Wait(8f);
			Assert.Equal(GlobalVars.GAMESCORE, GlobalVars.GAME_STATUS);
			game.Wait(2f);
			int best = game.Pref("User_Best_Score");
			Assert.True(best >= 1);
			Assert.Equal(best.ToString(), game.Label(Play + "Game_Score/Score_Label"));
			Assert.True(game.Shown(Play + "Game_Score/Best_Label"));
			// The score list is saved as JSON text in the data folder, with p_score written as a
			// string.
			Assert.Contains("\"p_score\":\"" + best + "\"", File.ReadAllText(Path.Combine(game.Data, "User_Score_List.dat")));
			game.Do("back");
			Assert.True(game.Shown("Game_Main/Main_Menu"));
			Assert.False(game.Shown(Play));
		}
	}

	[Fact]
	public void Items_Item2AtStartItem1RunsItem3GivesASecondChance()
	{
		using (var game = new Game())
		{
			// Item counts are set before the start button, since the round reads them when it
			// begins.
			PlayerPrefs.SetInt("User_Item1_Cnt", 2);
			PlayerPrefs.SetInt("User_Item2_Cnt", 1);
			PlayerPrefs.SetInt("User_Item3_Cnt", 1);
			game.Click("Game_Main/Main_Menu/Start_Btn_Open");
			// Item 2 is used at the start without a click, so its count drops from 1 to 0.
			Assert.Equal(0, game.Pref("User_Item2_Cnt"));
			game.Click(Play + "Game_Play/Item_Btn");
			// Two clicks spend both item 1 charges, each playing Effect_Sound6 once.
			game.Click(Play + "Game_Play/Item_Btn");
			Assert.Equal(0, game.Pref("User_Item1_Cnt"));
			Assert.Equal(2, Player.Printed.Count(line => line == "[sound] Effect_Sound6"));
			game.Do("press " + Game.Root + Play + "Game_Play/Touch_Area");
			// After 2 s of pressing the round is still running, with the guard button shown and
			// the strength bar full.
			game.Wait(2f);
			Assert.Equal(GlobalVars.PROCESS, GlobalVars.GAME_STATUS);
			Assert.True(game.Shown(Play + "Game_Play/Item_Guard_Btn"));
			Assert.Equal("yellow_bar_full", game.Object(Play + "Game_Play/Strength_Bar").GetComponent<UISprite>().spriteName);
			game.PlayUntilOver(dance: true);
			// Being caught spends item 3; 5 s later its scene shows, and after 11 s more play
			// resumes.
			Assert.Equal(0, game.Pref("User_Item3_Cnt"));
			game.Wait(5f);
			Assert.True(game.Shown(Play + "Game_Ani/Item_Scene1"));
			game.Wait(11f);
			Assert.Equal(GlobalVars.PROCESS, GlobalVars.GAME_STATUS);
		}
	}

	[Fact]
	public void Bonus_EveryFourthGameOverOffersBronze()
	{
		using (var game = new Game())
		{
			game.Click("Game_Main/Main_Menu/Start_Btn_Open");
			// From the second round on the restart button starts the next round; the bonus popup
			// comes after the fourth game over.
			for (int round = 0; round < 4; round++)
			{
				if (round > 0) game.Click(Play + "Game_Score/GameScore_Restart_Btn");
				game.PlayUntilOver(dance: true);
				game.Wait(8f);
			}
			Assert.Equal("보너스 획득!", game.Label("Popup_Menu1(Clone)/Contents/title_label"));
			// The prize is read before claiming, so the expected bronze is the first-run 10 plus
			// that prize.
			int prize = GameMain_Scr.instance.game_prize_value;
			game.Click("Popup_Menu1(Clone)/Contents/menu_btn1");
			Assert.Equal(10 + prize, game.Pref("User_Bronze_Medal"));
			// After claiming, the button reads done and its collider is off, so it cannot be
			// claimed twice.
			Assert.Equal("완료", game.Label("Popup_Menu1(Clone)/Contents/menu_btn1/label"));
			Assert.False(game.Object("Popup_Menu1(Clone)/Contents/menu_btn1").GetComponent<BoxCollider2D>().enabled);
			game.Click("Popup_Menu1(Clone)/Contents/Close_OnClick");
			Assert.Null(game.Object("Popup_Menu1(Clone)"));
			// Closing the bonus popup shows the interstitial and the banner.
			Assert.True(game.Printed("[interstitial] shown"));
			Assert.True(game.Printed("[banner] shown"));
		}
	}

	[Fact]
	public void BackKey_OnTitleWithNoExitAdShowsTheQuitPopup()
	{
		using (var game = new Game())
		{
			// With no exit ad the first back opens the quit popup without a loading popup, and a
			// second back closes it.
			game.Do("back");
			Assert.Equal("게임을 종료하시겠습니까?", game.Popup("Popup_Game1"));
			Assert.Null(game.Object("Popup_Loding(Clone)"));
			game.Do("back");
			Assert.Null(game.Object("Popup_Game1(Clone)"));
		}
	}

	[Fact]
	public void SavedProgress_SurvivesARestart()
	{
		using (var game = new Game())
		{
			game.Click("Game_Main/Main_Menu/Start_Btn_Open");
			game.PlayUntilOver(dance: true);
			game.Wait(8f);
			// Medals and the item 3 count are written to the saved data before the restart.
			game.Medals(2, 4, 6);
			PlayerPrefs.SetInt("User_Item3_Cnt", 2);
			// Start puts GlobalVars back to their starting values, so the checks below can only
			// pass if the values are loaded from the data folder.
			game.Start();
			game.Click("Game_Main/Main_Menu/GameInfo_Btn_Open");
			Assert.Equal("6", game.Label("Game_Main/Game_Info/Medal_Label1"));
			Assert.Equal("2", game.Label("Game_Main/Game_Info/Medal_Label3"));
			string best = game.Pref("User_Best_Score").ToString();
			Assert.NotEqual("0", best);
			Assert.Equal(best, game.Label("Game_Main/Game_Info/Info/Info_Score_Label"));
			Assert.Equal(2, GlobalVars.Guser_item3_cnt);
			Assert.Equal(best, Assert.Single(GlobalVars.Guser_score_List).p_score);
		}
	}

	/// <summary>
	/// The rows fit manualHeight = design width × height / width, with a design width of 1280 in
	/// landscape and 720 in portrait: 1920×1080 gives 1280 × 1080 / 1920 = 720, and 1080×2340 gives
	/// 720 × 2340 / 1080 = 1560.
	/// </summary>
	[Theory]
	[InlineData(1280, 960, true, 960)]
	[InlineData(1920, 1080, true, 720)]
	[InlineData(1080, 2340, false, 1560)]
	[InlineData(720, 1280, false, 1280)]
	public void ScreenFitting_KeepsTheDesignWidthInView(int width, int height, bool landscape, int expected)
	{
		using (var game = new Game())
		{
			Screen.width = width;
			Screen.height = height;
			// manualHeight is cleared so the check sees the value the orientation handler sets,
			// not the one from launch.
			GameObject.Find("UI Root").GetComponent<UIRoot>().manualHeight = 0;
			if (landscape) GameMgr.instance.System_Orientation_LandscapeLeft(); else GameMgr.instance.System_Orientation_Portrait();
			Assert.Equal(expected, GameObject.Find("UI Root").GetComponent<UIRoot>().manualHeight);
		}
	}
}
