/*
 * Tests the rules beneath the screens by writing game state directly (private fields through
 * Game.SetField, player prefs and GlobalVars), running the game briefly, then reading prefs,
 * popups and labels. Reply is a small HTTP server that returns one fixed body and status. Tests
 * point GlobalVars.Gweburl at it to feed the HTTP result handlers bad or odd answers. ScoreBoard
 * fakes the end of a round by writing the score and its check counters in the ratios play keeps,
 * then switching the status to the score board.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The rules the screens rest on: the score board's medal bands and score checks, the medal
/// guard, the back-key stack, the server answers' branches and the lists' index guards.</summary>
public class RuleTests
{
	/// <summary>A one-page server that answers every request with the same text.</summary>
	sealed class Reply : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		public readonly string Url;

		public Reply(string body, int status = 200)
		{
			// Listens on the loopback address at a free port, so tests do not clash over a fixed
			// port.
			Url = "http://127.0.0.1:" + GameServer.Server.FreePort() + "/";
			listener.Prefixes.Add(Url);
			listener.Start();
			// A background thread serves one request at a time. Dispose closes the listener, which
			// makes GetContext throw; the catch then ends the loop and the thread.
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						HttpListenerContext c = listener.GetContext();
						byte[] b = Encoding.UTF8.GetBytes(body);
						c.Response.StatusCode = status;
						c.Response.OutputStream.Write(b, 0, b.Length);
						c.Response.Close();
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
		}

		public void Dispose() { listener.Close(); }
	}

	/// <summary>Puts the score board in front of a round of that score, its counters as play leaves them.</summary>
	static void ScoreBoard(Game game, int score, string tampered = null)
	{
		game.Click("Game_Main/Main_Menu/Start_Btn_Open");
		GamePlay_Scr play = GamePlay_Scr.instance;
		// The counters follow the score: score_cnt and the array's first slot are 5 times the
		// score, score1 is 2.5 times and score2 is 1.25 times. For 700 that gives 3500, 1750 and
		// 875. A tampered counter gets one extra step.
		Game.SetField(play, "score_cnt", score * 5);
		Game.SetField(play, "score", score);
		Game.Field<int[]>(play, "Hack_prevent_array")[0] = score * 5 + (tampered == "sum" ? 5 : 0);
		Game.SetField(play, "Hack_prevent_score1", score * 2.5f + (tampered == "score1" ? 2.5f : 0f));
		Game.SetField(play, "Hack_prevent_score2", score * 1.25f + (tampered == "score2" ? 1.25f : 0f));
		// Setting the status and waiting a frame lets the score board run its checks, award medals
		// and save.
		GlobalVars.GAME_STATUS = GlobalVars.GAMESCORE;
		game.Wait(0.02f);
	}

	[Theory]
	[InlineData(299, 0, 10, 10)]
	[InlineData(300, 0, 10, 13)]
	[InlineData(500, 0, 11, 10)]
	[InlineData(700, 0, 13, 10)]
	[InlineData(900, 1, 10, 10)]
	[InlineData(1200, 3, 10, 10)]
	public void ScoreBoard_MedalBands(int score, int gold, int silver, int bronze)
	{
		using (var game = new Game())
		{
			// Medals start at 0 gold, 10 silver and 10 bronze. 299 adds nothing, 300 adds 3
			// bronze, 500 one silver, 700 three silver, 900 one gold and 1200 three gold.
			ScoreBoard(game, score);
			Assert.Equal((gold, silver, bronze), (game.Pref("User_Gold_Medal"), game.Pref("User_Silver_Medal"), game.Pref("User_Bronze_Medal")));
			Assert.Equal(score, game.Pref("User_Best_Score"));
			// Medals awarded by the game leave their mirrors matching, so the guard reports
			// nothing.
			Assert.False(GameMgr.instance.Hack_Prevent_Medal_Chk());
		}
	}

	[Theory]
	[InlineData("sum")]
	[InlineData("score1")]
	[InlineData("score2")]
	public void ScoreBoard_ACounterThatDisagreesSavesNothing(string tampered)
	{
		using (var game = new Game())
		{
			ScoreBoard(game, 700, tampered);
			// When any counter disagrees, the best score stays 0 and silver stays at 10 instead of
			// rising to 13.
			Assert.Equal(0, game.Pref("User_Best_Score"));
			Assert.Equal(10, game.Pref("User_Silver_Medal"));
			Assert.False(game.Shown("Game_Main/Game_Start/Game_Score/Best_Label"));
		}
	}

	[Fact]
	public void Round_StandingStillRunsOutOfStaminaIntoTimeOver()
	{
		using (var game = new Game())
		{
			game.Click("Game_Main/Main_Menu/Start_Btn_Open");
			// Without dancing, stamina runs out and the round ends in GAMEOVER2. The time-over
			// animation plays, and the score board follows after about six seconds.
			game.PlayUntilOver(dance: false);
			Assert.Equal(GlobalVars.GAMEOVER2, GlobalVars.GAME_STATUS);
			game.Wait(1f);
			Assert.True(game.Shown("Game_Main/Game_Start/Game_Ani/Ani_Timeover"));
			game.Wait(6f);
			Assert.Equal(GlobalVars.GAMESCORE, GlobalVars.GAME_STATUS);
		}
	}

	[Theory]
	[InlineData("User_Gold_Medal", 3, 10)]
	[InlineData("Hack_Prevent_Gold5", 0, 10)]
	[InlineData("Hack_Prevent_Silver25", 3, 0)]
	public void MedalGuard_RestoresFromAgreeingMirrorsElseZeroes(string key, int goldAfter, int silverAfter)
	{
		using (var game = new Game())
		{
			// Sets 3 gold, 10 silver and 4 bronze along with their mirrors; the test then
			// overwrites one key.
			game.Medals(3, 10, 4);
			if (key.StartsWith("User")) PlayerPrefs.SetInt(key, 99); else PlayerPrefs.SetFloat(key, 7.5f);
			// Saved first so the guard compares the stored values, including the overwritten one.
			GameMgr.instance.gamesave_information();
			Assert.True(GameMgr.instance.Hack_Prevent_Medal_Chk());
			GameMgr.instance.Hack_Prevent_Medal_Init();
			// A changed medal key is restored from mirrors that still agree. A changed mirror
			// zeroes that medal. Bronze is untouched in every case and stays 4.
			Assert.Equal((goldAfter, silverAfter, 4), (game.Pref("User_Gold_Medal"), game.Pref("User_Silver_Medal"), game.Pref("User_Bronze_Medal")));
		}
	}

	[Fact]
	public void BackKey_StackKeepsItsBottomAndOverlaysIgnoreIt()
	{
		using (var game = new Game())
		{
			GameMgr.instance.System_Backkey_delete();
			GameMgr.instance.Progress_Bar_Open(false);
			// While the progress bar is open, back opens nothing. Once it closes, back reaches the
			// bottom of the stack and asks whether to quit.
			game.Do("back");
			Assert.Null(game.Object("Popup_Game1(Clone)"));
			GameMgr.instance.Progress_Bar_Close();
			game.Do("back");
			Assert.Equal("게임을 종료하시겠습니까?", game.Popup("Popup_Game1"));
		}
	}

	[Theory]
	[InlineData("<html>not json</html>", 200, "Popup_Game1", "서버에서 데이터를 가져 오지 못했습니다.")]
	[InlineData("{\"world_rank_list\":[]}", 200, "Popup_Game1", "데이터를 불러오지 못했습니다.")]
	[InlineData("{\"result\":\"1\"}", 500, "Popup_Game2", "다시 시도 하시겠습니까?")]
	public void ServerAnswer_NotJsonNoResultOrErrorStatus(string body, int status, string popup, string text)
	{
		using (var game = new Game())
		using (var reply = new Reply(body, status))
		{
			GlobalVars.Gweburl = reply.Url;
			// The ranking and month panel are switched on by hand, because the handler fills them.
			game.Object("World_Rank").SetActive(true);
			game.Object("World_Rank/Rank_Month").SetActive(true);
			GameHttpResult_Scr.instance.World_Rank_List_Http();
			game.Wait(0.1f);
			Assert.Equal(text, game.Popup(popup));
			// In every case the loading popup is closed again.
			Assert.Null(game.Object("Popup_Loding(Clone)"));
		}
	}

	[Fact]
	public void ServerAnswer_RankingLeavesOutHackUsers()
	{
		using (var game = new Game())
		using (var reply = new Reply("{\"result\":\"1\",\"world_rank_list\":[{\"p_nick\":\"a\",\"p_score\":\"9\",\"p_hack_user\":\"1\"},{\"p_nick\":\"b\",\"p_score\":\"5\",\"p_hack_user\":\"0\"}]}"))
		{
			GlobalVars.Gweburl = reply.Url;
			game.Object("World_Rank").SetActive(true);
			game.Object("World_Rank/Rank_Month").SetActive(true);
			GameHttpResult_Scr.instance.World_Rank_List_Http();
			game.Wait(0.1f);
			// The entry flagged as a hack user is left out of both the stored list and the shown
			// rows.
			Assert.Equal("b", Assert.Single(GlobalVars.Gworld_rank_List).p_nick);
			Assert.Equal("b", game.Label("World_Rank/Rank_Month/Rank_Scr_Mgr/Grid/Rank_Row(Clone)/Label2"));
		}
	}

	[Fact]
	public void ServerAnswer_ScoreRefusedForAnotherReasonAsksForAReset()
	{
		using (var game = new Game())
		using (var reply = new Reply("{\"result\":\"0\"}"))
		{
			GlobalVars.Gweburl = reply.Url;
			PlayerPrefs.SetInt("User_Reg_Score_Chk", 1);
			GlobalVars.Guser_score_List.Add(new post_score_entry { p_score = "3", p_ndate_value = "20260101" });
			GameHttpResult_Scr.instance.Rank_Register_Score_Http(1);
			game.Wait(0.1f);
			// A result of "0" brings up the reset request, and the send flag stays at 1.
			Assert.Equal("점수를 다시 초기화 해주세요.", game.Popup("Popup_Game2"));
			Assert.Equal(1, game.Pref("User_Reg_Score_Chk"));
		}
	}

	[Theory]
	[InlineData(typeof(Help_Manager), "Help_On_Accept")]
	[InlineData(typeof(Best_Manager), "Best_On_Accept")]
	[InlineData(typeof(Rank_Manager), "Rank_On_Accept")]
	[InlineData(typeof(Fame_Manager), "Fame_On_Accept")]
	public void Lists_IndexOutsideTheEntriesDoesNothing(Type manager, string handler)
	{
		using (var game = new Game())
		{
			// Each manager exposes a static instance property, which is read through reflection.
			var instance = (Component)manager.GetProperty("instance").GetValue(null);
			Game.Call(instance, handler, -1);
			Game.Call(instance, handler, 4);
			// Indexes before the first entry and past the last do nothing: no picture opens and
			// nothing is pushed on the back stack, so back reaches the quit prompt.
			Assert.Null(game.Object("Picture_Load(Clone)"));
			game.Do("back");
			Assert.Equal("게임을 종료하시겠습니까?", game.Popup("Popup_Game1"));
		}
	}
}
