/*
 * Plays the first stage of theme 0 with two item points: finding the odd icon, wrong presses, the
 * countdown running out, and the clock and hint items. Each test starts in the 03_ingame scene,
 * reached through the lobby's start button. Icon(true) is the odd icon, the one to find, and
 * Icon(false) is the first of the others.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Play a stage, in-stage items.
public class IngameTests : Run {
	/// <summary>
	/// xUnit runs this once per test, so each test gets a freshly built stage.
	/// </summary>
	public IngameTests() {
		Play("wait 0.1");
		UserData.SetItemPointCount(2);
		ToLobby();
		Play("press _mainController.BtnStart", "wait 1");
	}

	static ingameTimer Timer => On<ingameTimer>("_mainController");
	static GameObject Icon(bool incorrect) => GameObject.FindGameObjectsWithTag("btnIcon").First(o => o.GetComponent<btnIcon>().IsIncorrect() == incorrect);

	[Fact]
	public void StageHasOneOddIconAmongFour() {
		Assert.Equal("03_ingame", Scene);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("btnIcon").Length);
		Assert.Equal("icons/theme_0_incorrect", Icon(true).GetComponent<Image>().sprite.name);
		Assert.Equal("STAGE 1", TextOf("uiLabelStage"));
		Assert.Equal("2", TextOf("uiLabelItemPointCount"));
		Assert.Contains("music: bgmIngame playing", Play("show"));
	}

	[Fact]
	public void WrongIconCostsFiveSeconds() {
		float before = Timer.TimerValue();
		Assert.Contains("sound: sfxIncorrect", Play("press " + Icon(false).name + ".Touched"));
		// The expected drop is the five-second penalty plus one frame's deltaTime (1/30 s),
		// compared to three decimal places.
		Assert.Equal(before - 5 - Host.FrameTime, Timer.TimerValue(), 3);
		Assert.NotNull(GameObject.Find("paintPrefab(Clone)"));
	}

	[Fact]
	public void OddIconClearsAndBringsItToTheCentre() {
		GameObject odd = Icon(true);
		string played = Play("press " + odd.name + ".Touched");
		Assert.Contains("sound: sfxPointPress", played);
		Assert.Contains("sound: bgmClear", played);
		Assert.True(GameData.IsClear());
		Assert.Equal(Timer.TimerValue(), GameData.LeftTime());
		// Score is left time in hundredths, truncated: 12.345 s gives 1234.
		Assert.Equal((int)(GameData.LeftTime() * 100), GameData.Score());
		Assert.NotNull(GameObject.Find("fxClearPrefab(Clone)"));
		// Once the stage is cleared, pressing another icon plays no error sound, and the result
		// scene loads only after more than three seconds.
		Assert.DoesNotContain("sfxIncorrect", Play("press " + Icon(false).name + ".Touched", "wait 3"));
		Assert.Equal("03_ingame", Scene);
		Assert.Contains("scene: 04_result", Play("wait 1"));
		Assert.Equal(0, odd.transform.localPosition.x);
	}

	[Fact]
	public void CountdownTurnsRedThenTimeOverFails() {
		// The gauge is still white at 46 s and red by 48 s, so it turns red between the two
		// checks.
		Play("wait 46");
		Assert.Equal(Color.white, On<Image>("timerGage").color);
		Play("wait 2");
		Assert.Equal(new Color(1, 0, 0, 1), On<Image>("timerGage").color);
		Assert.Contains("sound: bgmFail", Play("wait 12"));
		Assert.False(GameData.IsClear());
		Assert.Equal(0, GameData.Score());
		Assert.Equal("TIME OVER", TextOf("txt_timeOver"));
		Assert.Contains("scene: 04_result", Play("wait 2"));
	}

	[Fact]
	public void ClockStopsTheCountdownForItsDuration() {
		Assert.Contains("sound: sfxClockItem", Play("press _mainController.BtnItemClock"));
		Assert.Equal("1", TextOf("uiLabelItemPointCount"));
		float stopped = Timer.TimerValue();
		// A second press while the clock runs spends no point, and the timer stays frozen.
		Play("wait 4", "press _mainController.BtnItemClock");
		Assert.Equal(stopped, Timer.TimerValue());
		Assert.Equal(1, UserData.ItemPointCount());
		Play("wait 2");
		Assert.True(Timer.TimerValue() < stopped);
		Assert.Null(GameObject.Find("fxClockPrefab(Clone)"));
	}

	[Fact]
	public void HintMarksTheOddIconForTwoSeconds() {
		Assert.Contains("sound: sfxItemIconCreate", Play("press _mainController.BtnItemHint"));
		Assert.Equal(1, UserData.ItemPointCount());
		Assert.Equal("btnIcon_hint", Icon(true).GetComponent<Animator>().state);
		Assert.Equal("fxHint_in", On<Animator>("fxHintPrefab(Clone)").state);
		Play("wait 2.6");
		Assert.Null(GameObject.Find("fxHintPrefab(Clone)"));
	}

	[Fact]
	public void ItemsAreRefusedWithNoPoints() {
		UserData.SetItemPointCount(0);
		// WriteLine ends lines with the platform newline, so carriage returns are dropped before
		// the exact output is compared.
		Assert.Equal("sound: sfxIncorrect\nsound: sfxIncorrect\n", Play("press _mainController.BtnItemClock", "press _mainController.BtnItemHint").Replace("\r", ""));
		Assert.Null(GameObject.Find("fxClockPrefab(Clone)"));
		Assert.Null(GameObject.Find("fxHintPrefab(Clone)"));
		Assert.Equal(0, UserData.ItemPointCount());
	}
}
