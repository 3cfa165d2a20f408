/*
 * Drives the world ranking screens of a running game that talks to a server, using the Game
 * harness. Each test opens a fresh Game, may seed other players by posting forms straight to that
 * server, and enters the ranking from the main menu. It then clicks widgets by their hierarchy
 * paths and checks labels, popups, player prefs and printed log lines. OtherPlayer and Post share
 * one static HttpClient and build URLs from game.Server.BaseUrl, so they need a game created with
 * a server. Enter is the common way in: given a nickname, it also fills and confirms the nickname
 * popup that a new device sees. Waits after clicks let replies and screen changes land before the
 * asserts run.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using UnityEngine;
using Xunit;

/// <summary>The world ranking area against the server stand-in.</summary>
public class RankingTests
{
	/// <summary>
	/// Prefix for the ranking centre's widgets; tests append child names such as Profile_Label1 or
	/// a list's Grid path.
	/// </summary>
	const string Center = "World_Rank/Rank_Center/";
	/// <summary>
	/// Shared by every Post in every test; it is never disposed, so it lives as long as the test
	/// process.
	/// </summary>
	static readonly HttpClient http = new HttpClient();

	/// <summary>Another player, straight to the server: registered, with a score of that date.</summary>
	static void OtherPlayer(Game game, string nick, int score, string date = null)
	{
		// Registration comes first so the device id exists when the score is posted. The id is
		// "dev-" plus the nickname, which lets a test set User_Account_Id to the same string and
		// log in as this player.
		Post(game, "user_reg.php", ("p_device_id", "dev-" + nick), ("p_nick", nick), ("p_game_type", "0"), ("p_device_type", "0"));
		// With no date given, the score is stamped with today's date in yyyyMMdd form, which
		// places it in the current month's list.
		Post(game, "rank_reg.php", ("p_device_id", "dev-" + nick), ("p_score", score.ToString()), ("p_score_date", date ?? System.DateTime.Now.ToString("yyyyMMdd")));
	}

	/// <summary>
	/// Blocks on .Result for both the send and the body read, so the seeding is finished before the
	/// test goes on; a failed request surfaces as an exception in the test.
	/// </summary>
	static string Post(Game game, string page, params (string, string)[] fields)
	{
		// The tuples become KeyValuePair entries because that is what FormUrlEncodedContent takes;
		// field order is kept.
		var body = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2)));
		return http.PostAsync(game.Server.BaseUrl + page, body).Result.Content.ReadAsStringAsync().Result;
	}

	/// <summary>Opens the world ranking and, for a new device, registers the nickname.</summary>
	static void Enter(Game game, string nick = null)
	{
		game.Click("Game_Main/Main_Menu/WorldRank_Btn_Open");
		game.Wait(0.1f);
		// Without a nickname, the caller handles whatever screen comes next itself: the nickname
		// popup, an error popup or an already logged-in profile.
		if (nick == null) return;
		// Do commands take the full path starting at Game.Root, unlike Click, which takes a path
		// under it.
		game.Do("type " + Game.Root + "Popup_Game3(Clone)/Contents/input = " + nick);
		// btn2 confirms the entry; the longer wait gives the registration reply time to arrive and
		// fill the profile.
		game.Click("Popup_Game3(Clone)/Contents/btn2");
		game.Wait(0.2f);
	}

	[Fact]
	public void WorldRanking_NewDeviceRegistersLogsInAndCloses()
	{
		using (var game = new Game(server: true))
		{
			// Entered without a nickname so the nickname popup itself can be checked before
			// typing.
			Enter(game);
			// While the ranking is open the screen is portrait. The check after back expects
			// landscape again.
			Assert.True(Screen.width < Screen.height);
			Assert.True(game.Shown("World_Rank"));
			Assert.Equal("닉네임 입력", game.Label("Popup_Game3(Clone)/Contents/title_label"));
			game.Do("type " + Game.Root + "Popup_Game3(Clone)/Contents/input = 철수");
			game.Click("Popup_Game3(Clone)/Contents/btn2");
			game.Wait(0.2f);
			Assert.Equal("철수", game.Label(Center + "Profile_Label1"));
			Assert.Equal("월드랭킹 서버에 오신 것을 환영합니다.", game.Label(Center + "News_Label2"));
			// A newly registered player with no rounds played starts with a profile score of "0".
			Assert.Equal("0", game.Label(Center + "Profile_Label3"));
			Assert.True(game.Shown(Center + "Center_Scr_Mgr1"));
			// With no popup open, a single back closes the whole ranking and returns to the main
			// menu.
			game.Do("back");
			game.Wait(0.1f);
			Assert.True(Screen.width > Screen.height);
			Assert.True(game.Shown("Game_Main/Main_Menu"));
			Assert.False(game.Shown("World_Rank"));
		}
	}

	[Theory]
	[InlineData("가", false)]
	[InlineData("가나다라마바사아자", false)]
	[InlineData("가나", true)]
	[InlineData("가나다라마바사아", true)]
	public void WorldRanking_NicknameMustBeTwoToEightCharacters(string nick, bool accepted)
	{
		using (var game = new Game(server: true))
		{
			// The cases are 1 and 9 characters (refused) and 2 and 8 (accepted), so both ends of
			// the limit are inclusive.
			Enter(game, nick);
			// The toast is the only refusal signal checked: no toast means the nickname was taken.
			Assert.Equal(accepted, game.Object("Popup_Toast1(Clone)") == null);
			// A refused nickname leaves the profile name empty, because no login happened.
			Assert.Equal(accepted ? nick : "", game.Label(Center + "Profile_Label1"));
			if (accepted) return;
			Assert.Equal("닉네임을 2~8자 사이로 입력해 주세요.", game.Popup("Popup_Toast1"));
			game.Click("Popup_Toast1(Clone)/Contents/btn1");
			// Closing the toast returns to the nickname popup so the player can type again.
			Assert.Equal("닉네임 입력", game.Label("Popup_Game3(Clone)/Contents/title_label"));
		}
	}

	[Fact]
	public void WorldRanking_NicknameHeldByAnotherDeviceIsRefused()
	{
		using (var game = new Game(server: true))
		{
			// Seeded under a different device id, so the clash is by nickname alone.
			OtherPlayer(game, "영희", 10);
			Enter(game, "영희");
			Assert.Equal("동일한 닉네임이 있습니다.", game.Popup("Popup_Toast1"));
			Assert.Equal("", game.Label(Center + "Profile_Label1"));
		}
	}

	[Fact]
	public void WorldRanking_MarkedBestScoreIsSentOnceThenServerKeepsTheHigher()
	{
		using (var game = new Game(server: true))
		{
			game.Click("Game_Main/Main_Menu/Start_Btn_Open");
			// A full round with dancing earns a score above zero.
			game.PlayUntilOver(dance: true);
			// The wait covers the end of the round and the score board, so the best score is saved
			// before the ranking opens.
			game.Wait(8f);
			game.Do("back");
			Enter(game, "철수");
			Assert.Equal("월드랭킹에 점수가 등록 되었습니다.", game.Popup("Popup_Game2"));
			// After a successful send the flag is cleared, so entering again does not post the
			// same score.
			Assert.Equal(0, game.Pref("User_Reg_Score_Chk"));
			// Asks the server directly for this device's rank and checks that the stored score
			// equals the local best score.
			Assert.Contains("\"p_score\":\"" + game.Pref("User_Best_Score") + "\"", Post(game, "world_my_rank.php", ("p_device_id", GlobalVars.Gaccount_id)));
			game.Click("Popup_Game2(Clone)/Contents/btn1");
			game.Click(Center + "WorldRank_Btn_Close");
			// Raising the flag again forces a resend of the same best score. The server answers
			// with the existing-score message, and the flag is cleared after that answer too.
			PlayerPrefs.SetInt("User_Reg_Score_Chk", 1);
			Enter(game);
			Assert.Equal("기존 점수가 더 높습니다.", game.Popup("Popup_Game2"));
			Assert.Equal(0, game.Pref("User_Reg_Score_Chk"));
		}
	}

	/// <summary>A device whose language writes a comma as the decimal mark, and a server that
	/// sends no version, log in as usual.</summary>
	[Theory]
	[InlineData("9.0", "", true)]
	[InlineData("2.05", "de-DE", false)]
	[InlineData("", "", false)]
	public void WorldRanking_NewerServerVersionOffersTheStore(string version, string language, bool offered)
	{
		// CurrentCulture is global to the thread, so it is restored in finally even if an assert
		// fails.
		CultureInfo before = CultureInfo.CurrentCulture;
		try
		{
			using (var game = new Game(server: true))
			{
				// The version the server will report must be set before the login request that
				// reads it.
				game.Server.settings.ver_android = version;
				OtherPlayer(game, "철수", 0);
				// Pointing this device at the seeded player's id makes Enter log straight in,
				// without the nickname popup.
				PlayerPrefs.SetString("User_Account_Id", "dev-철수");
				// An empty name gives the invariant culture. "de-DE" writes a comma as the decimal
				// mark, and "2.05" under it must still not count as newer.
				CultureInfo.CurrentCulture = new CultureInfo(language);
				Enter(game);
				// While the store offer is up, login has not finished, so the profile name stays
				// empty.
				Assert.Equal(offered, game.Object("Popup_Game2(Clone)") != null);
				Assert.Equal(offered ? "" : "철수", game.Label(Center + "Profile_Label1"));
				if (!offered) return;
				Assert.Equal("새로운 버전 알림!!", game.Label("Popup_Game2(Clone)/Contents/title_label"));
				// btn2 accepts the offer: the game prints the store URL and leaves the portrait
				// ranking screen.
				game.Click("Popup_Game2(Clone)/Contents/btn2");
				game.Wait(0.1f);
				Assert.True(game.Printed("[url] market://details?id=com.example.dance"));
				Assert.True(Screen.width > Screen.height);
			}
		}
		finally { CultureInfo.CurrentCulture = before; }
	}

	[Fact]
	public void WorldRanking_ScoreOlderThanServerScoreDateAsksForAReset()
	{
		using (var game = new Game(server: true))
		{
			// A local score entry with a very old date, saved the same way the game saves its
			// list, so login compares it with the server's score date.
			GlobalVars.Guser_score_List.Add(new post_score_entry { p_score = "40", p_ndate_value = "20000101" });
			GameMgr.instance.SaveData("User_Score_List", GlobalVars.Guser_score_List);
			PlayerPrefs.SetInt("User_Best_Score", 40);
			Enter(game, "철수");
			// The profile asks for a reset and shows its marker label, yet still displays the
			// local score of 40.
			Assert.Equal("점수를 초기화 해주세요!!", game.Label(Center + "Profile_Label4"));
			Assert.True(game.Shown(Center + "Profile_Label2_2"));
			Assert.Equal("40", game.Label(Center + "Profile_Label3"));
		}
	}

	/// <summary>
	/// Rows of a list live under its Grid child, so a row path is the panel path plus "/Grid/" plus
	/// the row name.
	/// </summary>
	static string Rows(string panel) { return panel + "/Grid/"; }

	/// <summary>The active row of a list that shows the text in that label.</summary>
	static GameObject RowShowing(Game game, string panel, string label, string text)
	{
		// Only active rows are considered. The method returns null when no active row shows the
		// text, which tests use to show that an entry has scrolled out of view.
		return game.Object(panel + "/Grid").transform.Cast<Transform>().Select(t => t.gameObject)
			.FirstOrDefault(row => row.activeSelf && row.transform.FindChild(label).GetComponent<UILabel>().text == text);
	}

	[Fact]
	public void RankingCentre_MonthlyListRowsPictureAndMyRank()
	{
		using (var game = new Game(server: true))
		{
			OtherPlayer(game, "영희", 500);
			Enter(game, "철수");
			// The first centre row opens the monthly ranking.
			game.Click(Rows(Center + "Center_Scr_Mgr1") + "Center_Row(Clone)");
			game.Wait(0.2f);
			const string month = "World_Rank/Rank_Month/Rank_Scr_Mgr";
			Assert.True(game.Shown(month));
			Assert.Equal("영희", game.Label(Rows(month) + "Rank_Row(Clone)/Label2"));
			Assert.Equal("500", game.Label(Rows(month) + "Rank_Row(Clone)/Label3"));
			// In the list, a row shows the small picture world_pic1. Tapping the row opens the
			// full picture world_pic.
			Assert.Equal("world_pic1", game.Object(Rows(month) + "Rank_Row(Clone)/Image_Texture").GetComponent<UITexture>().mainTexture.name);
			game.Click(Rows(month) + "Rank_Row(Clone)");
			game.Wait(0.1f);
			Assert.Equal("world_pic", game.Object("Picture_Load(Clone)/Contents_View/UIGrid/Picture_Texture").GetComponent<UITexture>().mainTexture.name);
			game.Do("back");
			Assert.Null(game.Object("Picture_Load(Clone)"));
			// Tap_My_Btn opens the player's own rank in a popup.
			game.Click("World_Rank/Rank_Month/Tap_My_Btn");
			game.Wait(0.1f);
			Assert.Equal("나의 순위", game.Label("Popup_Game2(Clone)/Contents/title_label"));
			game.Click("Popup_Game2(Clone)/Contents/btn1");
			game.Do("back");
			Assert.True(game.Shown(Center + "Center_Scr_Mgr1"));
			Assert.False(game.Shown("World_Rank/Rank_Month"));
		}
	}

	[Fact]
	public void RankingCentre_HallOfFameBestListCommunityAndHelp()
	{
		using (var game = new Game(server: true))
		{
			// The score date lies in a past month, so this score appears in the hall of fame, not
			// this month's list.
			OtherPlayer(game, "영희", 700, "20200115");
			Enter(game, "철수");
			// Centre rows #1, #2 and #3 open the hall of fame, the community entry (which only
			// shows a toast) and the help list.
			game.Click(Rows(Center + "Center_Scr_Mgr1") + "Center_Row(Clone)#1");
			game.Wait(0.2f);
			const string fame = "World_Rank/Rank_Fame/Fame_Scr_Mgr", best = "World_Rank/Rank_Fame/Best_Scr_Mgr";
			// The fame row's title is built from the year and month of the seeded score date.
			Assert.Equal("2020년 1월 Top5", game.Label(Rows(fame) + "Fame_Row(Clone)/Label1"));
			game.Click(Rows(fame) + "Fame_Row(Clone)");
			Assert.Equal("1위 영희님 700점", game.Label("World_Rank/Rank_Fame_Popup/rank_label1"));
			game.Do("back");
			Assert.False(game.Shown("World_Rank/Rank_Fame_Popup"));
			game.Click("World_Rank/Rank_Fame/Tap_Best_Btn");
			game.Wait(0.2f);
			Assert.Equal("1위", game.Label(Rows(best) + "Best_Row(Clone)/Label1"));
			// The best list shows the full score date with dots between year, month and day.
			Assert.Equal("2020.01.15", game.Label(Rows(best) + "Best_Row(Clone)/Label4"));
			game.Click(Rows(best) + "Best_Row(Clone)");
			game.Wait(0.1f);
			Assert.NotNull(game.Object("Picture_Load(Clone)"));
			// The first back closes the picture viewer and the second closes the fame screen,
			// which leaves the centre list.
			game.Do("back", "back");
			game.Click(Rows(Center + "Center_Scr_Mgr1") + "Center_Row(Clone)#2");
			Assert.True(game.Printed("[toast] 준비 중입니다..."));
			game.Click(Rows(Center + "Center_Scr_Mgr1") + "Center_Row(Clone)#3");
			game.Wait(0.2f);
			const string help = "World_Rank/Rank_Help/Help_Scr_Mgr";
			Assert.Equal("메달은 어디에 쓰나요?", game.Label(Rows(help) + "Help_Row(Clone)#1/Label1"));
			// The help list contains no row with that title.
			Assert.Null(RowShowing(game, help, "Label1", "유료 버전 안내"));
			game.Click(Rows(help) + "Help_Row(Clone)#1");
			Assert.Equal("상점에서 아이템을 살 수 있습니다.", game.Label("World_Rank/Rank_Help_Popup/content_label"));
			game.Do("back", "back");
			Assert.True(game.Shown(Center + "Center_Scr_Mgr1"));
		}
	}

	[Fact]
	public void RankingCentre_EmptyHallOfFameShowsThisMonthUntappable()
	{
		using (var game = new Game(server: true))
		{
			Enter(game, "철수");
			game.Click(Rows(Center + "Center_Scr_Mgr1") + "Center_Row(Clone)#1");
			game.Wait(0.2f);
			string row = Rows("World_Rank/Rank_Fame/Fame_Scr_Mgr") + "Fame_Row(Clone)";
			// The month number is written without zero padding, as DateTime.Month gives it.
			Assert.Equal(System.DateTime.Now.Month + "월이 지나면 순위를 확인할 수 있습니다.", game.Label(row + "/Label2"));
			game.Click(row);
			Assert.False(game.Shown("World_Rank/Rank_Fame_Popup"));
			// The row's button is switched off, so tapping it opens no popup.
			Assert.False(game.Object(row).GetComponent<UIButton>().enabled);
		}
	}

	[Fact]
	public void ProfilePicture_ChooseShowAndDelete()
	{
		using (var game = new Game(server: true))
		{
			// Sets the file that the album choice returns, so no real picker is involved.
			Player.AlbumPicture = System.IO.Path.Combine(Resources.Folder, "Noimage", "world_pic3.png");
			Enter(game, "철수");
			game.Click(Center + "Profile_Pic_Btn");
			// OnClick1 takes the album picture. A progress message is printed while it is
			// adjusted, and then a success popup appears.
			game.Click("Popup_Pic_Choice(Clone)/Contents/OnClick1");
			game.Wait(0.3f);
			Assert.True(game.Printed("[progress] 이미지를 조정 중입니다..."));
			Assert.Equal("사진이 등록되었습니다.", game.Popup("Popup_Game1"));
			Texture shown = game.Object(Center + "Profile_Pic_Btn/background").GetComponent<UITexture>().mainTexture;
			// The uploaded texture's name starts with the account id, which ties it to this
			// player.
			Assert.StartsWith(GlobalVars.Gaccount_id, shown.name);
			game.Click("Popup_Game1(Clone)/Contents/btn1");
			game.Click(Center + "Profile_Pic_Btn");
			// OnClick3 shows the current picture full size; it must be the same texture as on the
			// button.
			game.Click("Popup_Pic_Choice(Clone)/Contents/OnClick3");
			game.Wait(0.3f);
			Assert.Equal(shown.name, game.Object("Picture_Load(Clone)/Contents_View/UIGrid/Picture_Texture").GetComponent<UITexture>().mainTexture.name);
			game.Click("Picture_Load(Clone)/Close_OnClick");
			game.Click(Center + "Profile_Pic_Btn");
			game.Click("Popup_Pic_Choice(Clone)/Contents/OnClick2");
			game.Wait(0.3f);
			Assert.Equal("사진이 삭제되었습니다.", game.Popup("Popup_Game1"));
			// After OnClick2 deletes the picture, the button falls back to world_center_pic.
			Assert.Equal("world_center_pic", game.Object(Center + "Profile_Pic_Btn/background").GetComponent<UITexture>().mainTexture.name);
			game.Click("Popup_Game1(Clone)/Contents/btn1");
			game.Click(Center + "Profile_Pic_Btn");
			game.Click("Popup_Pic_Choice(Clone)/Contents/Close_OnClick");
			game.Wait(0.3f);
			Assert.Null(game.Object("Popup_Pic_Choice(Clone)"));
		}
	}

	[Fact]
	public void ProfilePicture_NotLoggedInSaysSo()
	{
		using (var game = new Game(server: true))
		{
			// No nickname is entered, so the player is never logged in.
			Enter(game);
			// Called directly, because the profile picture button is not reachable without a
			// login.
			WorldRank_Scr.instance.Profile_Picture_Open();
			game.Click("Popup_Pic_Choice(Clone)/Contents/OnClick1");
			// Choosing a picture while logged out shows a toast and leaves the choice popup open.
			Assert.Equal("로그인 되지 않았습니다.", game.Popup("Popup_Toast1"));
			Assert.NotNull(game.Object("Popup_Pic_Choice(Clone)"));
		}
	}

	[Fact]
	public void NetworkFailure_YesSendsTheSameRequestAgain()
	{
		// Created without a server, so the first ranking request fails and the retry popup
		// appears.
		using (var game = new Game())
		{
			Enter(game);
			Assert.Equal("통신 연결에 실패", game.Label("Popup_Game2(Clone)/Contents/title_label"));
			// The server starts only after the failure. Answering yes then resends the same
			// request, which now reaches the nickname popup.
			game.StartServer();
			game.Click("Popup_Game2(Clone)/Contents/btn2");
			game.Wait(0.2f);
			Assert.Equal("닉네임 입력", game.Label("Popup_Game3(Clone)/Contents/title_label"));
		}
	}

	[Fact]
	public void ListsScroll_DraggingRebindsRowsAndSetFocusMovesToAnEntry()
	{
		using (var game = new Game(server: true))
		{
			// Scores 999 down to 983, so player pN holds rank N; the player who enters with no
			// score ranks below all of them.
			for (int i = 1; i <= 17; i++) OtherPlayer(game, "p" + i, 1000 - i);
			Enter(game, "철수");
			game.Click(Rows(Center + "Center_Scr_Mgr1") + "Center_Row(Clone)");
			game.Wait(0.2f);
			const string month = "World_Rank/Rank_Month/Rank_Scr_Mgr";
			// Only 13 row objects are active for 18 entries, so rows beyond those must be rebound
			// while scrolling.
			Assert.Equal(13, game.Object(month + "/Grid").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
			Assert.Null(RowShowing(game, month, "Label1", "14"));
			// Dragging down a long way brings rank 14 into view, bound to p14, and pushes rank 1
			// out.
			game.Do("drag " + Game.Root + Rows(month) + "Rank_Row(Clone) 1100", "release " + Game.Root + Rows(month) + "Rank_Row(Clone)");
			game.Wait(1f);
			Assert.Equal("p14", RowShowing(game, month, "Label1", "14").transform.FindChild("Label2").GetComponent<UILabel>().text);
			Assert.Null(RowShowing(game, month, "Label1", "1"));
			game.Do("drag " + Game.Root + Rows(month) + "Rank_Row(Clone) -1100", "release " + Game.Root + Rows(month) + "Rank_Row(Clone)");
			game.Wait(1f);
			Assert.NotNull(RowShowing(game, month, "Label1", "1"));
			// SetFocus takes a zero-based entry index, so 16 brings rank 17 into view and rank 1
			// out.
			game.Object(month).GetComponent<UIDraggablePanel1>().SetFocus(16);
			Assert.NotNull(RowShowing(game, month, "Label1", "17"));
			Assert.Null(RowShowing(game, month, "Label1", "1"));
		}
	}

	[Fact]
	public void ListsScroll_DragOnARowTurnsItsButtonOffUntilRelease()
	{
		using (var game = new Game(server: true))
		{
			Enter(game, "철수");
			game.Click(Rows(Center + "Center_Scr_Mgr1") + "Center_Row(Clone)#3");
			game.Wait(0.2f);
			string row = Rows("World_Rank/Rank_Help/Help_Scr_Mgr") + "Help_Row(Clone)";
			// A small drag on a row turns its button off, so a drag does not also count as a tap.
			game.Do("drag " + Game.Root + row + " 10");
			Assert.False(game.Object(row).GetComponent<UIButton>().enabled);
			game.Click(row);
			// The release at the end of the click turns the button back on.
			Assert.True(game.Object(row).GetComponent<UIButton>().enabled);
		}
	}
}
