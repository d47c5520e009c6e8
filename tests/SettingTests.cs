/*
 * Checks the settings scene, which each test loads straight after the three-second wait that
 * reaches the title: language, music and effect switches, the review button and the tutorial
 * overlay, read through userData, labels, sprites and printed lines.
 */
using UnityEngine;
using Xunit;

// Settings, tutorial overlay.
public class SettingTests : Run {
	public SettingTests() {
		Play("wait 3");
		Application.LoadLevel("05_setting");
		Play("wait 1");
	}

	[Fact]
	public void KoreanRelabelsTheScreen() {
		Assert.Equal("SETTING", TextOf("uiLabelTitle"));
		Play("press _mainController.BtnKorean");
		Assert.Equal("korean", UserData.Language());
		Assert.Equal("설정", TextOf("uiLabelTitle"));
		Assert.Equal("끄기", TextOf("btnLabelBGMOff"));
		Assert.Equal("btnOnSprite", SpriteOf("btnKorean"));
		Assert.Equal("btnOffSprite", SpriteOf("btnEnglish"));
	}

	[Fact]
	public void MusicOffFadesTheMusicOutAndOnRestartsIt() {
		// Off fades the music out over the 2 s wait.
		Play("press _mainController.BtnBGMOff", "wait 2");
		Assert.False(On<sound>("_sound").IsPlaying());
		Assert.False(UserData.IsBGM());
		Play("press _mainController.BtnBGMOn");
		Assert.Contains("music: bgmLobby playing", Play("show"));
	}

	[Fact]
	public void EffectsOffSilencesTheButtons() {
		// The Off press still plays its own click; every press after it, up to On, prints no sound
		// line.
		Assert.Contains("sound: sfxBtnClick", Play("press _mainController.BtnSFXOff"));
		Assert.DoesNotContain("sound:", Play("press _mainController.BtnEnglish", "press _mainController.BtnGoogleReview", "wait 1"));
		Play("press _mainController.BtnSFXOn");
		Assert.Contains("sound: sfxBtnClick", Play("press _mainController.BtnEnglish"));
	}

	[Fact]
	public void ReviewButtonOpensTheStorePage() {
		Assert.Contains("url: https://play.google.com/store/apps/details?id=YOUR_APP_ID", Play("press _mainController.BtnGoogleReview", "wait 0.5"));
	}

	[Fact]
	public void TutorialTogglesNeverShowAndCloses() {
		Play("press _mainController.ShowTutorial", "wait 0.5");
		Assert.Equal("Never show again", TextOf("btnLabelNever"));
		Assert.Equal("tutorial_en", SpriteOf("tutorial"));
		// Each press flips IsTutorial: the first sets it false and checks the box, the second sets
		// it true again.
		Play("press tutorial.NeverTutorial");
		Assert.False(UserData.IsTutorial());
		Assert.Equal("checkSpriteTrue", SpriteOf("btnNeverTutorial"));
		Play("press tutorial.NeverTutorial");
		Assert.True(UserData.IsTutorial());
		// Close plays tutorial_out, and the overlay is gone 0.5 s later.
		Play("press tutorial.BtnClose");
		Assert.Equal("tutorial_out", On<Animator>("tutorial").state);
		Play("wait 0.5");
		Assert.Null(GameObject.Find("tutorial"));
	}
}
