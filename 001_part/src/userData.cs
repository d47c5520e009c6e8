using UnityEngine;

/// <summary>
/// The player's saved data, stored through the prefs component beside it on "_var". Each theme's
/// stage records are one array; a stage is opened once it has a record.
/// </summary>
[System.Serializable]
public class userData : MonoBehaviour {

	prefs prefs;
	int interstitialAdCount;

	public void Awake () {
		prefs = GetComponent<prefs> ();
		// Nothing is stored on the first run.
		if (prefs.GetString ("language") == string.Empty) {
			SetLanguage ("english");
			SetIsTutorial (true);
			SetIsBGM (true);
			SetIsSFX (true);
			SetRecord (0, 0, 0);
		}
	}

	public string Language () { return prefs.GetString ("language"); }
	public void SetLanguage (string languageValue) { prefs.SetString ("language", languageValue); }
	public bool IsTutorial () { return prefs.GetBool ("isTutorial"); }
	public void SetIsTutorial (bool boolValue) { prefs.SetBool ("isTutorial", boolValue); }
	public bool IsBGM () { return prefs.GetBool ("isBGM"); }
	public void SetIsBGM (bool boolValue) { prefs.SetBool ("isBGM", boolValue); }
	public bool IsSFX () { return prefs.GetBool ("isSFX"); }
	public void SetIsSFX (bool boolValue) { prefs.SetBool ("isSFX", boolValue); }
	public bool IsNewGallery () { return prefs.GetBool ("isNewGallery"); }
	public void SetIsNewGallery (bool boolValue) { prefs.SetBool ("isNewGallery", boolValue); }
	public bool IsReviewed () { return prefs.GetBool ("isReviewed"); }
	public void SetIsReviewed (bool boolValue) { prefs.SetBool ("isReviewed", boolValue); }
	public void SetIsAllClear (bool boolValue) { prefs.SetBool ("isAllClear", boolValue); }
	public int ItemPointCount () { return prefs.GetInt ("itemPointCount"); }
	public void SetItemPointCount (int intValue) { prefs.SetInt ("itemPointCount", intValue); }
	public int ItemPointExp () { return prefs.GetInt ("itemPointExp"); }
	public void SetItemPointExp (int intValue) { prefs.SetInt ("itemPointExp", intValue); }
	public int AppActionCount () { return prefs.GetInt ("appActionCount"); }
	public void IncreaseAppActionCount () { SetAppActionCount (AppActionCount () + 1); }
	public void SetAppActionCount (int intValue) { prefs.SetInt ("appActionCount", intValue); }
	// Counted for this run only.
	public int InterstitialAdCount () { return interstitialAdCount; }
	public void IncreaseInterstitialAdCount () { interstitialAdCount++; }
	public int FocusStageId (int themeId) { return prefs.GetInt ("focusStageId" + themeId); }
	public void SetFocusStageId (int themeId, int stageId) { prefs.SetInt ("focusStageId" + themeId, stageId); }

	string[] RecordArray (int themeId) {
		string arrayString = prefs.GetString ("record" + themeId);
		if (arrayString == string.Empty) return new string[0];
		return arrayString.Split (',');
	}

	/// <summary>
	/// 0 for a stage not opened.
	/// </summary>
	public int Record (int themeId, int stageId) {
		string[] records = RecordArray (themeId);
		if (stageId >= records.Length) return 0;
		return int.Parse (records[stageId]);
	}

	/// <summary>
	/// Opens a stage not yet opened with the score; an opened one keeps the higher score.
	/// </summary>
	public void SetRecord (int themeId, int stageId, int scoreValue) {
		int openedCount = RecordArray (themeId).Length;
		UnityScript.Lang.Array array = new UnityScript.Lang.Array ();
		for (int i = 0; i < openedCount || i <= stageId; i++) {
			if (i == stageId && (i >= openedCount || scoreValue > Record (themeId, i))) array.Add (scoreValue);
			else array.Add (Record (themeId, i));
		}
		prefs.SetArray ("record" + themeId, array);
	}

	/// <summary>
	/// -1 when no stage of the theme is opened.
	/// </summary>
	public int OpenedStageId (int themeId) {
		return RecordArray (themeId).Length - 1;
	}

	public int OpenedThemeId () {
		int themeId = -1;
		while (OpenedStageId (themeId + 1) >= 0) themeId++;
		return themeId;
	}

	public int TotalScore () {
		int totalScore = 0;
		for (int themeId = 0; themeId <= OpenedThemeId (); themeId++)
			for (int stageId = 0; stageId <= OpenedStageId (themeId); stageId++)
				totalScore += Record (themeId, stageId);
		return totalScore;
	}

	public void PrintRecord () {
		for (int themeId = 0; themeId <= OpenedThemeId (); themeId++)
			print ("record theme " + themeId + " : " + prefs.GetString ("record" + themeId));
	}
}
