/*
 * Checks what a new or prepared player sees in the lobby: which stage and theme are focused, when
 * the start button is enabled, which theme items exist, and what each lobby button prints, rewards
 * or loads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Lobby, the lobby's buttons.
public class LobbyTests : Run {
	/// <summary>
	/// Zero item points are shown in this colour.
	/// </summary>
	static Color Red => new Color(1, 0, 0, 1);

	[Fact]
	public void NewPlayerStartsTheFirstStage() {
		ToLobby();
		Assert.Equal("0", TextOf("uiLabelItemPointCount"));
		Assert.Equal(Red, On<Text>("uiLabelItemPointCount").color);
		Assert.Equal(Red, On<Text>("txtItemPoint").color);
		Assert.Equal("STAGE 1", TextOf("contentItem0/uiLabelStage"));
		Assert.Equal("btnSpritePay", SpriteOf("btnPay"));
		Assert.NotNull(GameObject.Find("tutorial"));
		Assert.Null(GameObject.Find("transition"));
		Assert.Equal("btnStartSpriteAble", SpriteOf("btnStart"));
		Play("press _mainController.BtnStart", "wait 1");
		Assert.Equal("03_ingame", Scene);
		Assert.Equal(0, GameData.PresentThemeId());
		Assert.Equal(0, GameData.PresentStageId());
	}

	[Fact]
	public void UnopenedStageOrThemeDisablesStart() {
		ToLobby();
		Play("press _mainController.BtnStageFocus 0 4");
		// Focusing stage 4 of theme 0 moves the focus marker onto that stage point's world x.
		Assert.Equal(GameObject.Find("contentItem0/stagePoints/stagePoint4").transform.position.x, GameObject.Find("contentItem0/stagePoints/stageFocus").transform.position.x);
		Assert.Equal("STAGE 5", TextOf("contentItem0/uiLabelStage"));
		Assert.Equal("btnStartSpriteDisable", SpriteOf("btnStart"));
		// Dragging the content by -500 focuses the next theme, which has no record, so start stays
		// disabled and pressing it does not leave the lobby.
		Play("press _mainController.BtnStageFocus 0 0", "drag scrollContent -500");
		Assert.Equal(1, On<scrollRect>("_mainController").FocusedThemeId());
		Assert.Equal("btnStartSpriteDisable", SpriteOf("btnStart"));
		Play("press _mainController.BtnStart", "wait 1");
		Assert.Equal("02_lobby", Scene);
		Play("drag scrollContent 500");
		Assert.Equal("btnStartSpriteAble", SpriteOf("btnStart"));
	}

	[Fact]
	public void FarThemeItemsGoAndComeBackWithTheFocus() {
		Play("wait 0.1");
		// With three themes and a record in theme 2, that theme's item can exist, but while theme
		// 0 is focused it is not found.
		GameData.themeCount = 3;
		UserData.SetRecord(2, 0, 0);
		UserData.SetIsTutorial(false);
		ToLobby();
		Assert.Null(GameObject.Find("tutorial"));
		Assert.Null(GameObject.Find("contentItem2"));
		Play("drag scrollContent -500", "wait 0.1");
		Assert.NotNull(GameObject.Find("contentItem2"));
		// Items sit 500 units apart, so theme 2 is at 2 × 500 = 1000.
		Assert.Equal(1000, GameObject.Find("contentItem2").transform.localPosition.x);
	}

	[Fact]
	public void ButtonsRewardOpenLinksAndScreens() {
		ToLobby();
		Assert.Contains("ad: rewardedVideo", Play("press _mainController.BtnAd", "wait 0.5"));
		Assert.Equal(1, UserData.ItemPointCount());
		Assert.Equal("1", TextOf("uiLabelItemPointCount"));
		// A finished rewarded ad adds one point, and a nonzero count turns the label grey.
		Assert.Equal(new Color(.3f, .3f, .3f, 1), On<Text>("uiLabelItemPointCount").color);
		Host.AdResult = UnityEngine.Advertisements.ShowResult.Skipped;
		// A skipped ad gives no reward.
		Play("press _mainController.BtnAd", "wait 0.5");
		Assert.Equal(1, UserData.ItemPointCount());
		Assert.Contains("url: https://www.facebook.com/YOUR_PAGE_ID", Play("press _mainController.BtnFacebook", "wait 0.5"));
		Assert.Contains("url: https://play.google.com/store/apps/details?id=YOUR_PAY_APP_ID", Play("press _mainController.BtnPay", "wait 0.5"));
		Assert.Contains("leaderboard: YOUR_LEADERBOARD_ID", Play("press _mainController.BtnRank", "wait 0.5"));
		Assert.Contains("achievements:", Play("press _mainController.BtnAchievement", "wait 0.5"));
		UserData.SetIsNewGallery(true);
		Assert.Contains("scene: 07_gallery", Play("press _mainController.BtnGallery", "wait 1"));
		// Opening the gallery clears its new flag and records the lobby as the scene to return to.
		Assert.False(UserData.IsNewGallery());
		Assert.Equal("02_lobby", GameData.PreviousScene());
		Assert.Contains("scene: 02_lobby", Play("press _mainController.BtnClose", "wait 1"));
		Assert.Contains("scene: 05_setting", Play("press _mainController.BtnSetting", "wait 1"));
	}
}
