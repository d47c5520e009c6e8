/*
 * Plays stage results and checks what the result scene does with them: saved records, opened
 * stages and themes, item-point experience, labels and sprites, the review and game-ad windows,
 * and the printed achievement, leaderboard, ad, link and scene lines. Most tests skip play and set
 * gameData through Result, which loads the result scene straight away. Only the first test plays a
 * stage from the lobby. Each test starts from a fresh boot, so counters such as the app-action
 * count begin anew every time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Result, its windows, result gallery, the result's buttons, achievements.
public class ResultTests : Run {
	/// <summary>
	/// Lets the boot run for 0.1 s before a test sets data, well before the two-second move to the
	/// title.
	/// </summary>
	public ResultTests() {
		Play("wait 0.1");
	}

	// The result of a stage as ingameController leaves it.
	string Result(int theme, int stage, bool clear, float left = 30) {
		GameData.SetPresentThemeId(theme);
		GameData.SetPresentStageId(stage);
		GameData.SetIsClear(clear);
		// A fail leaves no time and no score; a clear scores the truncated left time times 100, so
		// the default 30 s gives 3000 and 3 s gives 300.
		GameData.SetLeftTime(clear ? left : 0);
		GameData.SetScore(clear ? (int)(left * 100) : 0);
		Application.LoadLevel("04_result");
		return Play("wait 1");
	}

	[Fact]
	public void ClearOfTheFirstStageOpensTheSecondAndNextPlaysIt() {
		ToLobby();
		Play("press _mainController.BtnStart", "wait 1");
		// Touching the one icon whose btnIcon reports IsIncorrect ends the stage as a clear, and
		// the 5 s wait reaches the result scene.
		GameObject odd = GameObject.FindGameObjectsWithTag("btnIcon").First(o => o.GetComponent<btnIcon>().IsIncorrect());
		Play("press " + odd.name + ".Touched", "wait 5");
		Assert.Equal("04_result", Scene);
		Assert.Equal(GameData.Score(), UserData.Record(0, 0));
		Assert.Equal(1, UserData.OpenedStageId(0));
		// With 30 s left this is 100 + 30 / 60 * 200 = 200 experience.
		int exp = (int)(100 + GameData.LeftTime() / 60 * 200);
		Assert.Equal(exp, UserData.ItemPointExp());
		// The bar's x scale is the experience over 1000, so 200 gives 0.2, compared to four
		// decimal places.
		Assert.Equal(exp / 1000f, GameObject.Find("gageBar").transform.localScale.x, 4);
		Assert.Equal("fxPointBar_increasePoint", On<Animator>("itemPointExpProgressBar").state);
		Assert.Equal("SUCCESS", TextOf("uiLabelResult"));
		Assert.Equal("STAGE 1", TextOf("uiLabelStageNum"));
		Assert.Equal("" + GameData.Score(), TextOf("uiLabelRecord"));
		Assert.Equal("btnStartAbleSprite", SpriteOf("btnStart"));
		Assert.Contains("YOUR_ACHIEVEMENT_1_ID 100", Play("press _resultController.BtnAchievement", "wait 0.5"));
		Assert.Contains("leaderboard: YOUR_LEADERBOARD_ID " + GameData.Score(), Play("press _resultController.BtnRank", "wait 0.5"));
		Assert.Contains("scene: 03_ingame", Play("press _resultController.BtnNextStage"));
		Assert.Equal(1, GameData.PresentStageId());
	}

	[Fact]
	public void FirstClearOfTheLastStageOpensTheNextThemeAndItsPicture() {
		// A zero record on stage 4 of theme 0 makes this clear count as the first one.
		UserData.SetRecord(0, 4, 0);
		Result(0, 4, true);
		Assert.Equal(1, UserData.OpenedThemeId());
		Assert.True(UserData.IsNewGallery());
		Assert.NotNull(GameObject.Find("badgeGalleryNew"));
		Assert.Contains("YOUR_ACHIEVEMENT_2_ID 100", Play("press _resultController.BtnAchievement", "wait 0.5"));
		Assert.Contains("scene: 08_resultGallery", Play("press _resultController.BtnNextStage"));
		Assert.Equal(1, GameData.PresentThemeId());
		Play("wait 1");
		Assert.Equal("FOREST", TextOf("uiLabelTitle"));
		Assert.Equal("stageTheme/theme_1", SpriteOf("themeImage"));
		Assert.Equal("spriteCongratulationEn", SpriteOf("txtImage_congratulation"));
		// One second plus 18 more keeps the gallery on screen; the further 1.1 s, 20.1 s in all,
		// reaches the lobby.
		Play("wait 18");
		Assert.Equal("08_resultGallery", Scene);
		Assert.Contains("scene: 02_lobby", Play("wait 1.1"));
	}

	[Fact]
	public void ClearOfTheLastThemeLeadsToAllClear() {
		UserData.SetRecord(1, 4, 0);
		// A clear of stage 4 in theme 1, with 56 s left for a score of 5600, sends Next to the
		// all-clear scene.
		Result(1, 4, true, 56);
		Assert.Contains("YOUR_ACHIEVEMENT_4_ID 100", Play("press _resultController.BtnAchievement", "wait 0.5"));
		Assert.Contains("scene: 09_allClear", Play("press _resultController.BtnNextStage"));
	}

	[Fact]
	public void FailKeepsTheRecordAndGoesOnOnlyToAnOpenedStage() {
		UserData.SetRecord(0, 0, 500);
		Result(0, 0, false);
		Assert.Equal(500, UserData.Record(0, 0));
		Assert.Equal("FAIL", TextOf("uiLabelResult"));
		Assert.Equal("btnStartDisableSprite", SpriteOf("btnStart"));
		// While stage 1 is unopened, Next prints no scene line, so the scene stays as it is.
		Assert.DoesNotContain("scene:", Play("press _resultController.BtnNextStage"));
		// With a record set for stage 1, the same fail enables the start sprite and Next plays
		// that stage.
		UserData.SetRecord(0, 1, 0);
		Result(0, 0, false);
		Assert.Equal("btnStartAbleSprite", SpriteOf("btnStart"));
		Assert.Contains("scene: 03_ingame", Play("press _resultController.BtnNextStage"));
		Assert.Equal(1, GameData.PresentStageId());
	}

	[Fact]
	public void ExpOverflowGivesOneItemPointAndCarriesTheRest() {
		UserData.SetItemPointExp(950);
		Result(0, 0, true, 3);
		Assert.Equal(1, UserData.ItemPointCount());
		// Three seconds give 100 + 3 / 60 * 200 = 110; 950 + 110 = 1060 passes 1000 once, giving
		// one item point and carrying 60.
		Assert.Equal(950 + 110 - 1000, UserData.ItemPointExp());
		Assert.Equal("1", TextOf("uiLabelItemPointCount"));
		Assert.Contains("YOUR_ACHIEVEMENT_5_ID 100", Play("press _resultController.BtnAchievement", "wait 0.5"));
	}

	[Fact]
	public void InterstitialOnFifthResultReviewWindowEveryThirdThenGameAdEveryTenth() {
		// Six fails from a fresh boot: only the fifth plays an interstitial, and the review window
		// opens on the third and the sixth.
		for (int count = 1; count <= 6; count++) {
			Assert.Equal(count == 5, Result(0, 0, false).Contains("ad: video"));
			Assert.Equal(count % 3 == 0, GameObject.Find("windowReview") != null);
		}
		// Once reviewed, the review window is skipped; a count of 8 puts the next result at 9 with
		// no ad window, then 10 shows it and resets the count to 0.
		UserData.SetIsReviewed(true);
		UserData.SetAppActionCount(8);
		Result(0, 0, false);
		Assert.Null(GameObject.Find("windowGameAd"));
		Result(0, 0, false);
		Assert.NotNull(GameObject.Find("windowGameAd"));
		Assert.Equal(0, UserData.AppActionCount());
	}

	[Fact]
	public void WindowsOpenTheirPageOrClose() {
		// A count of 2 makes the next result the third, which opens the review window; Close
		// leaves IsReviewed false, while Ok prints the store link and sets it.
		UserData.SetAppActionCount(2);
		Result(0, 0, false);
		Play("press windowReview.BtnClose", "wait 0.5");
		Assert.Null(GameObject.Find("windowReview"));
		Assert.False(UserData.IsReviewed());
		UserData.SetAppActionCount(2);
		Result(0, 0, false);
		Assert.Contains("url: https://play.google.com/store/apps/details?id=YOUR_APP_ID", Play("press windowReview.BtnOk", "wait 0.5"));
		Assert.Null(GameObject.Find("windowReview"));
		Assert.True(UserData.IsReviewed());
		// A count of 9 makes the next result the tenth, which opens the game-ad window.
		UserData.SetAppActionCount(9);
		Result(0, 0, false);
		Assert.Contains("url: https://play.google.com/store/apps/details?id=YOUR_47_FIND_DIFFERENCE_APP_ID", Play("press windowGameAd.BtnOk", "wait 0.5"));
		Assert.Null(GameObject.Find("windowGameAd"));
		UserData.SetAppActionCount(9);
		Result(0, 0, false);
		Play("press windowGameAd.BtnClose", "wait 0.5");
		Assert.Null(GameObject.Find("windowGameAd"));
	}

	[Fact]
	public void AdRewardAndGalleryVisitKeepTheResult() {
		Result(0, 0, false);
		// A rewarded video gives one item point even after a fail.
		Assert.Contains("ad: rewardedVideo", Play("press _resultController.BtnAd", "wait 0.5"));
		Assert.Equal("1", TextOf("uiLabelItemPointCount"));
		Assert.Contains("scene: 07_gallery", Play("press _resultController.BtnGallery", "wait 1"));
		// The music is stopped before the gallery closes, and the show after the return still
		// lists bgmResult as stopped.
		On<sound>("_sound").StopBgm();
		Assert.Contains("scene: 04_result", Play("press _mainController.BtnClose", "wait 1.5"));
		Assert.Contains("music: bgmResult stopped", Play("show"));
	}
}
