/*
 * Follows the boot to the title and the lobby, checks the title's label, art and music in either
 * language, and walks the back key from the settings to the title and quitting.
 */
using UnityEngine;
using Xunit;

// Boot, title, back key.
public class StartTests : Run {
	[Fact]
	public void BootTurnsPortraitAndReachesTheTitleAfterTwoSeconds() {
		// The title loads between 1.9 s and 2.1 s after the boot.
		Play("wait 1.9");
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
		Assert.Equal("00_preTitle", Scene);
		Assert.Contains("scene: 01_title", Play("wait 0.2"));
	}

	[Fact]
	public void TitleShowsVersionMusicAndEnglishArt() {
		string shown = Play("wait 3", "show");
		Assert.Contains("uiLabelBi: text \"MELRANIX STUDIO 2016 Find the Difference ValvaLor FREE. ver 1.0.0\"", shown);
		Assert.Contains("title: sprite spriteTitleEng", shown);
		Assert.Contains("start: sprite spriteTxtStartEng", shown);
		Assert.Contains("music: bgmLobby playing", shown);
	}

	[Fact]
	public void TitleArtFollowsKorean() {
		// The language is set before the title loads at 2 s, so the title shows the Korean art.
		Play("wait 0.1");
		UserData.SetLanguage("korean");
		Play("wait 2");
		Assert.Equal("spriteTitleKor", SpriteOf("title"));
		Assert.Equal("spriteTxtStartKor", SpriteOf("start"));
	}

	[Fact]
	public void StartButtonReachesTheLobby() {
		Assert.Contains("scene: 02_lobby", ToLobby());
	}

	[Fact]
	public void BackKeyQuitsOnTheTitleAndLeavesOtherScenes() {
		Play("wait 3");
		Application.LoadLevel("05_setting");
		// The first escape leaves the settings scene unchanged, the next two go to the lobby and
		// then the title, and on the title escape prints quit and sets Host.Quit.
		Play("key escape");
		Assert.Equal("05_setting", Scene);
		Play("key escape");
		Assert.Equal("02_lobby", Scene);
		Play("key escape");
		Assert.Equal("01_title", Scene);
		Assert.Contains("quit", Play("key escape"));
		Assert.True(Host.Quit);
	}
}
