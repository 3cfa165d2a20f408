using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The info screen, medal conversion, score reset, the shop, free charge, the rewarded
/// video and help; then the rules they rest on.</summary>
public class InfoTests
{
	const string Info = "Game_Main/Game_Info/";
	const string Nmart = Info + "Nmart/";

	/// <summary>
	/// Medals writes the counts with matching guard values before the info button is clicked, so
	/// the screen opens on those counts and the guard check passes.
	/// </summary>
	static Game OpenInfo(int gold, int silver, int bronze)
	{
		var game = new Game();
		game.Medals(gold, silver, bronze);
		game.Click("Game_Main/Main_Menu/GameInfo_Btn_Open");
		return game;
	}

	[Fact]
	public void InfoScreen_TabsAndItemChoiceShowTheirLabels()
	{
		using (var game = OpenInfo(1, 2, 3))
		{
			// With gold 1, silver 2 and bronze 3, Medal_Label1 shows the bronze count and
			// Medal_Label3 the gold count.
			Assert.Equal("3", game.Label(Info + "Medal_Label1"));
			Assert.Equal("1", game.Label(Info + "Medal_Label3"));
			// The tab that is open has its collider off, and so does the chosen item button
			// checked further down.
			Assert.False(game.Object(Info + "Tap_Info_Btn").GetComponent<BoxCollider2D>().enabled);
			game.Click(Info + "Tap_Nmart_Btn");
			// Switching tabs moves the shown panel to y 0 and the hidden one to y -2, and the two
			// labels below follow the chosen item the same way.
			Assert.Equal(0f, game.Object(Info + "Nmart").transform.position.y);
			Assert.Equal(-2f, game.Object(Info + "Info").transform.position.y);
			game.Click(Nmart + "Palddo_Btn");
			Assert.Equal(0f, game.Object(Nmart + "Palddo_Label").transform.position.y);
			Assert.Equal(-2f, game.Object(Nmart + "Init_Label").transform.position.y);
			Assert.False(game.Object(Nmart + "Palddo_Btn").GetComponent<BoxCollider2D>().enabled);
			game.Do("back");
			Assert.True(game.Shown("Game_Main/Main_Menu"));
			Assert.False(game.Shown(Info));
		}
	}

	[Fact]
	public void MedalConversion_FoldsBronzeIntoSilverThenSilverIntoGold()
	{
		using (var game = OpenInfo(0, 3, 12))
		{
			game.Click(Info + "Info/Medal_Order_Btn");
			// The counts fit five bronze per silver and five silver per gold: 12 bronze give 2
			// silver and leave 2, then 3 + 2 = 5 silver give 1 gold and leave none.
			Assert.Equal((1, 0, 2), (game.Pref("User_Gold_Medal"), game.Pref("User_Silver_Medal"), game.Pref("User_Bronze_Medal")));
			Assert.Equal("성공적으로 정리 되었습니다.", game.Popup("Popup_Game2"));
			Assert.False(GameMgr.instance.Hack_Prevent_Medal_Chk());
			// The popup is closed first; the second click then finds 2 bronze and 0 silver, too
			// few to fold, and says so.
			game.Click("Popup_Game2(Clone)/Contents/btn1");
			game.Click(Info + "Info/Medal_Order_Btn");
			Assert.Equal("더 이상 정리할 수 없습니다.", game.Popup("Popup_Game2"));
		}
	}

	[Fact]
	public void MedalConversion_TamperedSaveIsRepairedNotConverted()
	{
		using (var game = OpenInfo(0, 10, 10))
		{
			// Bronze is written straight to prefs without updating its guard value, so the saved
			// count no longer matches.
			PlayerPrefs.SetInt("User_Bronze_Medal", 500);
			game.Click(Info + "Info/Medal_Order_Btn");
			Assert.Equal("이상한 메달 발견!", game.Label("Popup_Game2(Clone)/Contents/title_label"));
			// The counts are put back to the guarded 10 and 10 instead of converting the 500
			// bronze.
			Assert.Equal((10, 10), (game.Pref("User_Bronze_Medal"), game.Pref("User_Silver_Medal")));
		}
	}

	[Fact]
	public void ScoreReset_YesClearsBestScoreAndList()
	{
		using (var game = new Game())
		{
			game.Click("Game_Main/Main_Menu/Start_Btn_Open");
			// A round is played first so there is a best score to reset; the 8 s wait lets the
			// game over reach the score board, where the info button is.
			game.PlayUntilOver(dance: true);
			game.Wait(8f);
			game.Click("Game_Main/Game_Start/Game_Score/GameScore_Info_Btn");
			Assert.NotEqual("0", game.Label(Info + "Info/Info_Score_Label"));
			game.Click(Info + "Info/Info_Score_Reset_Btn");
			// btn2 is the confirming answer; afterwards the best score pref, its label and the
			// saved score list are all empty.
			game.Click("Popup_Game2(Clone)/Contents/btn2");
			Assert.Equal(0, game.Pref("User_Best_Score"));
			Assert.Equal("0", game.Label(Info + "Info/Info_Score_Label"));
			Assert.Empty(GameMgr.instance.LoadData<post_score_entry>("User_Score_List"));
		}
	}

	[Fact]
	public void Shop_BuysItem1ForThreeSilver()
	{
		using (var game = OpenInfo(0, 10, 10))
		{
			game.Click(Info + "Tap_Nmart_Btn");
			game.Click(Nmart + "Nmart_Item1_Buy_Btn");
			Assert.Equal(7, game.Pref("User_Silver_Medal"));
			Assert.Equal(1, game.Pref("User_Item1_Cnt"));
			Assert.Equal("1", game.Label(Nmart + "Transparent_Num_Label"));
			Assert.Equal("구매 완료", game.Label("Popup_Game2(Clone)/Contents/title_label"));
		}
	}

	/// <summary>
	/// The rows fit these prices: item 1 costs 3 silver, item 2 costs 6 silver and item 3 costs 3
	/// gold, with gold turned into 5 silver one at a time when silver runs short. For example gold
	/// 2, silver 0 on item 2: one gold gives 5, still under 6, a second gives 10, and 10 - 6 leaves
	/// silver 4 and gold 0. Item 3 never draws on silver, and a failed buy leaves both counts as
	/// they were.
	/// </summary>
	[Theory]
	[InlineData("Nmart_Item1_Buy_Btn", 1, 2, 0, 4, "User_Item1_Cnt", "구매 완료")]
	[InlineData("Nmart_Item1_Buy_Btn", 0, 2, 0, 2, "User_Item1_Cnt", "구매 실패")]
	[InlineData("Nmart_Item2_Buy_Btn", 2, 1, 1, 0, "User_Item2_Cnt", "구매 완료")]
	[InlineData("Nmart_Item2_Buy_Btn", 2, 0, 0, 4, "User_Item2_Cnt", "구매 완료")]
	[InlineData("Nmart_Item2_Buy_Btn", 1, 0, 1, 0, "User_Item2_Cnt", "구매 실패")]
	[InlineData("Nmart_Item3_Buy_Btn", 3, 5, 0, 5, "User_Item3_Cnt", "구매 완료")]
	[InlineData("Nmart_Item3_Buy_Btn", 2, 5, 2, 5, "User_Item3_Cnt", "구매 실패")]
	public void Shop_PricesAndFallBacks(string button, int gold, int silver, int goldAfter, int silverAfter, string item, string title)
	{
		using (var game = OpenInfo(gold, silver, 0))
		{
			game.Click(Info + "Tap_Nmart_Btn");
			game.Click(Nmart + button);
			Assert.Equal((goldAfter, silverAfter), (game.Pref("User_Gold_Medal"), game.Pref("User_Silver_Medal")));
			// The item count is 1 only when the buy succeeds.
			Assert.Equal(title == "구매 완료" ? 1 : 0, game.Pref(item));
			Assert.Equal(title, game.Label("Popup_Game2(Clone)/Contents/title_label"));
			Assert.False(GameMgr.instance.Hack_Prevent_Medal_Chk());
		}
	}

	[Fact]
	public void FreeCharge_OfferWallClosesItsBackgroundAndPointsBecomeGold()
	{
		using (var game = OpenInfo(1, 0, 0))
		{
			game.Click(Info + "Tap_Nmart_Btn");
			// Btn1 opens the offer wall, shown by the printed line, and the background popup is
			// removed.
			game.Click(Nmart + "Nmart_Item4_Buy_Btn1");
			Assert.True(game.Printed("[offer wall] 선생님 몰래 춤추기 (무료 충전소)"));
			Assert.Null(game.Object("Popup_BackGround(Clone)"));
			// Earned stands for points collected on the offer wall; Btn2 turns them into gold, so
			// 1 + 3 = 4.
			TnkAd.Plugin.Instance.Earned = 3;
			game.Click(Nmart + "Nmart_Item4_Buy_Btn2");
			Assert.Equal(4, game.Pref("User_Gold_Medal"));
			Assert.Equal("금메달 3 개가 충전 되었습니다.", game.Popup("Popup_Game2"));
			Assert.Null(game.Object("Popup_Loding(Clone)"));
		}
	}

	[Fact]
	public void FreeCharge_NoPointsOrNoAnswerSayWhy()
	{
		using (var game = OpenInfo(1, 0, 0))
		{
			game.Click(Info + "Tap_Nmart_Btn");
			game.Click(Nmart + "Nmart_Item4_Buy_Btn2");
			Assert.Equal("무료 충전소에서 받은 메달이 없습니다.", game.Popup("Popup_Game1"));
			game.Click("Popup_Game1(Clone)/Contents/btn1");
			// With no answer the loading popup stays up until the 5 s wait ends, then the
			// connection message replaces it and gold is unchanged.
			TnkAd.Plugin.Instance.Answers = false;
			game.Click(Nmart + "Nmart_Item4_Buy_Btn2");
			Assert.NotNull(game.Object("Popup_Loding(Clone)"));
			game.Wait(5f);
			Assert.Null(game.Object("Popup_Loding(Clone)"));
			Assert.Equal("인터넷 연결이 필요합니다.", game.Popup("Popup_Game1"));
			Assert.Equal(1, game.Pref("User_Gold_Medal"));
		}
	}

	[Fact]
	public void RewardedVideo_PaysOneGoldAfterTheAd()
	{
		using (var game = OpenInfo(0, 0, 0))
		{
			game.Click(Info + "Info/Info_AD_Reward_Btn");
			Assert.Equal("동영상 광고", game.Label("Popup_Menu2(Clone)/Contents/title_label"));
			game.Click("Popup_Menu2(Clone)/Contents/menu_btn1");
			Assert.True(game.Printed("[ad] rewardedVideo Finished"));
			Assert.True(game.Printed("[toast] 금메달 1개을 얻었습니다."));
			Assert.Equal(1, game.Pref("User_Gold_Medal"));
			Assert.Equal("1", game.Label(Info + "Medal_Label3"));
		}
	}

	[Theory]
	[InlineData(ShowResult.Skipped, true)]
	[InlineData(ShowResult.Failed, true)]
	[InlineData(ShowResult.Finished, false)]
	public void RewardedVideo_PaysOnlyAFinishedAdThatIsReady(ShowResult result, bool ready)
	{
		using (var game = OpenInfo(0, 0, 0))
		{
			// Skipped and failed results of a ready ad pay nothing; an ad that is not ready prints
			// the alert instead, so the alert line appears exactly when ready is false.
			Advertisement.Result = result;
			Advertisement.Ready = ready;
			game.Click(Info + "Info/Info_AD_Reward_Btn");
			game.Click("Popup_Menu2(Clone)/Contents/menu_btn1");
			Assert.Equal(0, game.Pref("User_Gold_Medal"));
			Assert.Equal(!ready, game.Printed("[alert] 광고를 준비 중이거나 없습니다. / 1. 잠시 후 다시 시도해주세요. 2. 하루 최대 약 25번 시청 가능합니다. (24시간 후에 재 시청 가능) [확인]"));
		}
	}

	/// <summary>
	/// Each row starts with 1 gold and pays 1 to draw. A draw of 2 wins the prize, 2 gold for slot
	/// 9 and 20 for slot 11 (1 - 1 + 20 = 20); a draw of 1 ends with the 1 gold back; a draw of 0
	/// ends with none.
	/// </summary>
	[Theory]
	[InlineData(2, 9, 1 - 1 + 2, "성공!!")]
	[InlineData(1, 9, 1, "한번 더!!")]
	[InlineData(0, 9, 0, "꽝!! 다음 기회에...")]
	[InlineData(2, 11, 1 - 1 + 20, "성공!!")]
	public void RewardedDraw_ThreeOutcomes(int draw, int prizeSlot, int goldAfter, string toast)
	{
		using (var game = OpenInfo(1, 0, 0))
		{
			// The prize slot is pinned in GameMain_Scr before menu_btn2 opens the popup; the popup
			// is a fresh clone, so its own Rand_Num can only be set once it exists and before btn2
			// draws.
			Game.SetField(GameMain_Scr.instance, "Rand_Num", new FixedRandom(prizeSlot));
			game.Click(Info + "Info/Info_AD_Reward_Btn");
			game.Click("Popup_Menu2(Clone)/Contents/menu_btn2");
			Assert.Contains("확률(성공, 한번 더, 꽝)", game.Popup("Popup_Toast4"));
			Game.SetField(game.Object("Popup_Toast4(Clone)").GetComponent<Popup_Toast_Scr>(), "Rand_Num", new FixedRandom(draw));
			game.Click("Popup_Toast4(Clone)/Contents/btn2");
			Assert.True(game.Printed("[toast] " + toast));
			Assert.Equal(goldAfter, game.Pref("User_Gold_Medal"));
			Assert.False(GameMgr.instance.Hack_Prevent_Medal_Chk());
		}
	}

	[Fact]
	public void RewardedDraw_NeedsOneGold()
	{
		using (var game = OpenInfo(0, 0, 0))
		{
			game.Click(Info + "Info/Info_AD_Reward_Btn");
			game.Click("Popup_Menu2(Clone)/Contents/menu_btn2");
			// With no gold the draw is refused with a toast and the popup is closed.
			game.Click("Popup_Toast4(Clone)/Contents/btn2");
			Assert.True(game.Printed("[toast] 금메달 1개가 필요합니다."));
			Assert.Null(game.Object("Popup_Toast4(Clone)"));
		}
	}

	[Fact]
	public void Help_OpensAndBackCloses()
	{
		using (var game = new Game())
		{
			game.Click("Game_Main/Main_Menu/Help_Btn_Open");
			Assert.True(game.Shown("Game_Main/Game_Help"));
			Assert.False(game.Shown("Game_Main/Main_Menu"));
			// back leaves help and shows the main menu again.
			game.Do("back");
			Assert.False(game.Shown("Game_Main/Game_Help"));
			Assert.True(game.Shown("Game_Main/Main_Menu"));
		}
	}
}
