using System.IO;
using UnityEngine;
using Xunit;

// Google Play services, saved data.
public class DataTests : Run {
	[Fact]
	public void PostedScoreShowsOnTheLeaderboard() {
		Play("wait 0.1");
		GameObject service = GameObject.Find("_googlePlayService");
		// ReportScore keeps the best score per board, and the leaderboard screen prints that score
		// after the board name.
		service.SendMessage("PostScore", 120);
		Assert.Contains("leaderboard: YOUR_LEADERBOARD_ID 120", Play("wait 3", "press _mainController.BtnGoogle"));
	}

	[Fact]
	public void RecordsOpenStagesAndKeepTheHigherScore() {
		Assert.Equal(0, UserData.OpenedStageId(0));
		Assert.Equal(-1, UserData.OpenedStageId(1));
		Assert.Equal(0, UserData.OpenedThemeId());
		UserData.SetRecord(0, 0, 50);
		UserData.SetRecord(0, 0, 30);
		Assert.Equal(50, UserData.Record(0, 0));
		UserData.SetRecord(0, 1, 0);
		UserData.SetRecord(0, 1, 70);
		Assert.Equal(1, UserData.OpenedStageId(0));
		Assert.Equal(0, UserData.Record(0, 4));
		UserData.SetRecord(1, 0, 5);
		Assert.Equal(1, UserData.OpenedThemeId());
		// The total is every record summed: 50 for (0,0), 70 for (0,1) and 5 for (1,0) make 125.
		Assert.Equal(125, UserData.TotalScore());
	}

	[Fact]
	public void SavedDataIsKeptBetweenRuns() {
		string file = Path.GetTempFileName();
		Game.Boot(file);
		Assert.Equal("english", UserData.Language());
		Assert.True(UserData.IsSFX());
		UserData.SetItemPointCount(3);
		UserData.SetRecord(0, 0, 40);
		// SavePrefs writes the in-memory PlayerPrefs to the file as key, tab, value lines, and the
		// second boot must read them back.
		Host.SavePrefs();
		Game.Boot(file);
		Assert.Equal(3, UserData.ItemPointCount());
		Assert.Equal(40, UserData.Record(0, 0));
		File.Delete(file);
	}

	[Fact]
	public void EncodeValueKeepsEachCharacterAtEveryFifthPlace() {
		string encoded = On<prefs>("_var").EncodeValue("apple");
		Assert.Equal(25, encoded.Length);
		Assert.Equal("apple", string.Concat(encoded[0], encoded[5], encoded[10], encoded[15], encoded[20]));
	}
}
