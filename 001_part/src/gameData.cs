using UnityEngine;

/// <summary>
/// This run's state: the stage being played, its outcome and the scene to return to.
/// </summary>
[System.Serializable]
public class gameData : MonoBehaviour {

	userData userData;
	xmlReader xmlReader;

	public int themeCount = 2;
	public int stageCount = 5;

	int presentThemeId;
	int presentStageId;
	string previousScene;
	bool isClear;
	float leftTime;
	int score;

	public void Awake () {
		userData = GetComponent<userData> ();
		xmlReader = GetComponent<xmlReader> ();
	}

	public int PresentThemeId () { return presentThemeId; }
	public void SetPresentThemeId (int themeId) { presentThemeId = themeId; }
	public int PresentStageId () { return presentStageId; }
	public void SetPresentStageId (int stageId) { presentStageId = stageId; }
	public string PreviousScene () { return previousScene; }
	public void SetPreviousScene (string sceneValue) { previousScene = sceneValue; }
	public bool IsClear () { return isClear; }
	public void SetIsClear (bool boolValue) { isClear = boolValue; }
	public float LeftTime () { return leftTime; }
	public void SetLeftTime (float timeValue) { leftTime = timeValue; }
	public int Score () { return score; }
	public void SetScore (int scoreValue) { score = scoreValue; }
	public int ThemeCount () { return themeCount; }
	public string ThemeName (int themeId) { return xmlReader.StringValue ("theme" + themeId); }

	/// <summary>
	/// A later stage in the present theme.
	/// </summary>
	public bool IsNextStage () { return presentStageId < stageCount - 1; }

	public bool IsNextTheme () { return presentThemeId < themeCount - 1; }

	/// <summary>
	/// A theme's picture is unlocked once its last stage has a record.
	/// </summary>
	public int GalleryPictureCount () {
		int count = 0;
		for (int themeId = 0; themeId < themeCount; themeId++)
			if (userData.Record (themeId, stageCount - 1) >= 1) count++;
		return count;
	}
}
