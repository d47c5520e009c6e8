using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Plays a stage: lays out the icons with one odd one, answers their taps and the in-stage items,
/// and stores the outcome that the result screen reads.
/// </summary>
[System.Serializable]
public class ingameController : MonoBehaviour {

	private gameConfig gameConfig;
	private userData userData;
	private gameData gameData;
	private sound sound;
	private ingameTimer ingameTimer;
	private ingameFxClear ingameFxClear;
	private itemPointExpProgressBar itemPointExpProgressBar;
	private GameObject incorrectIcon;
	private bool isPlay;
	private bool isClock;

	public GameObject blackScreen;
	public GameObject btnIconPrefab;
	public GameObject fxClearPrefab;
	public GameObject fxFailPrefab;
	public GameObject fxClockPrefab;
	public GameObject fxHintPrefab;
	public GameObject paintPrefab;
	public GameObject fxPointParticlePrefab;

	public void Start () {
		gameConfig = GameObject.Find ("_var").GetComponent<gameConfig> ();
		userData = GameObject.Find ("_var").GetComponent<userData> ();
		gameData = GameObject.Find ("_var").GetComponent<gameData> ();
		sound = GameObject.Find ("_sound").GetComponent<sound> ();
		ingameTimer = GetComponent<ingameTimer> ();
		ingameFxClear = GetComponent<ingameFxClear> ();
		itemPointExpProgressBar = GetComponent<itemPointExpProgressBar> ();

		// So the result plays its music again, even after a gallery visit from an earlier result.
		gameData.SetPreviousScene ("03_ingame");
		sound.PlayBgm ("ingame");
		SetIcons ();
		SetUILabel ();
		itemPointExpProgressBar.SetProgressBar ();
		GameObject blackscreen = Instantiate (blackScreen, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
		StartCoroutine (blackscreen.GetComponent<blackScreen> ().In ());
		isPlay = true;
		ingameTimer.SetIsPlay (true);
	}

	/// <summary>
	/// (stage + 2)² icons on a grid 100 apart around the centre; one at a random place is the odd
	/// one.
	/// </summary>
	public void SetIcons () {
		int lineCount = gameData.PresentStageId () + 2;
		int incorrectId = Random.Range (0, lineCount * lineCount);
		Transform icons = GameObject.Find ("icons").transform;
		for (int i = 0; i < lineCount * lineCount; i++) {
			GameObject icon = Instantiate (btnIconPrefab, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
			icon.name = "btnIcon" + i;
			icon.transform.SetParent (icons);
			icon.transform.localPosition = new Vector3 ((i % lineCount - (lineCount - 1) / 2f) * 100, ((lineCount - 1) / 2f - i / lineCount) * 100, 0);
			icon.GetComponent<btnIcon> ().SetIsIncorrect (i == incorrectId);
			string spriteName = "icons/theme_" + gameData.PresentThemeId ();
			if (i == incorrectId) {
				incorrectIcon = icon;
				spriteName += "_incorrect";
			}
			icon.GetComponent<Image> ().sprite = (Sprite)Resources.Load (spriteName, typeof(Sprite));
		}
	}

	public void SetUILabel () {
		Text uiLabelStage = GameObject.Find ("uiLabelStage").GetComponent<Text> ();
		if (userData.Language () == "korean") uiLabelStage.text = "스테이지 " + (gameData.PresentStageId () + 1);
		else uiLabelStage.text = "STAGE " + (gameData.PresentStageId () + 1);
		SetUIItemPoint ();
	}

	/// <summary>
	/// The item point count as the lobby shows it: red at zero or fewer, otherwise grey.
	/// </summary>
	public void SetUIItemPoint () {
		GameObject.FindWithTag ("uiLabelItemPointCount").GetComponent<Text> ().text = "" + userData.ItemPointCount ();
		Color color = new Color (.3f, .3f, .3f, 1f);
		if (userData.ItemPointCount () <= 0) color = new Color (1f, 0f, 0f, 1f);
		GameObject.FindWithTag ("txtItemPoint").GetComponent<Text> ().color = color;
		GameObject.FindWithTag ("uiLabelItemPointCount").GetComponent<Text> ().color = color;
	}

	public void TouchIcon (btnIcon icon) {
		if (!isPlay) return;
		if (icon.IsIncorrect ()) {
			sound.PlaySfxBtnPoint ();
			Fx (fxPointParticlePrefab, icon.transform.position);
			Clear ();
		} else {
			sound.PlaySfxIncorrect ();
			ingameTimer.DecreaseTimerValue (gameConfig.PenaltyValue ());
			Fx (paintPrefab, icon.transform.position);
		}
	}

	/// <summary>
	/// Scores 100 a second left, at least 1; ingameFxClear loads the result once the odd icon is
	/// in the centre.
	/// </summary>
	void Clear () {
		isPlay = false;
		ingameTimer.SetIsPlay (false);
		gameData.SetIsClear (true);
		gameData.SetLeftTime (ingameTimer.TimerValue ());
		gameData.SetScore (System.Math.Max (1, (int)(ingameTimer.TimerValue () * 100)));
		sound.PlaySfxClear ();
		Fx (fxClearPrefab, new Vector3 (0, 0, 0));
		ingameFxClear.SetFxIcon ();
		ingameFxClear.IconToCenter ();
	}

	public void TimeOver () {
		isPlay = false;
		gameData.SetIsClear (false);
		gameData.SetLeftTime (0);
		gameData.SetScore (0);
		sound.PlaySfxFail ();
		Fx (fxFailPrefab, new Vector3 (0, 0, 0));
		StartCoroutine (LoadResult ());
	}

	IEnumerator LoadResult () {
		yield return new WaitForSeconds (2);
		Application.LoadLevel ("04_result");
	}

	/// <summary>
	/// Stops the countdown for FxClockDuration; a second clock while one runs is ignored.
	/// </summary>
	public void BtnItemClock () {
		if (!isPlay || isClock || !UseItemPoint ()) return;
		sound.PlaySfxClockItem ();
		Fx (fxClockPrefab, new Vector3 (0, 0, 0));
		StartCoroutine (ClockPause ());
	}

	IEnumerator ClockPause () {
		isClock = true;
		ingameTimer.SetIsPlay (false);
		yield return new WaitForSeconds (gameConfig.FxClockDuration ());
		isClock = false;
		if (isPlay) ingameTimer.SetIsPlay (true);
	}

	/// <summary>
	/// Marks the odd icon; the hint goes two seconds later.
	/// </summary>
	public void BtnItemHint () {
		if (!isPlay || !UseItemPoint ()) return;
		sound.PlaySfxItemIconCreate ();
		fxHint hint = Fx (fxHintPrefab, new Vector3 (0, 0, 0)).GetComponent<fxHint> ();
		incorrectIcon.GetComponent<Animator> ().Play ("btnIcon_hint");
		StartCoroutine (HintOut (hint));
	}

	IEnumerator HintOut (fxHint hint) {
		yield return new WaitForSeconds (2);
		StartCoroutine (hint.FxHintOut ());
	}

	/// <summary>
	/// Spends one item point; with none, only the incorrect sound plays.
	/// </summary>
	bool UseItemPoint () {
		if (userData.ItemPointCount () <= 0) {
			sound.PlaySfxIncorrect ();
			return false;
		}
		userData.SetItemPointCount (userData.ItemPointCount () - 1);
		SetUIItemPoint ();
		return true;
	}

	GameObject Fx (GameObject prefab, Vector3 position) {
		GameObject fx = Instantiate (prefab, position, Quaternion.identity) as GameObject;
		fx.transform.SetParent (GameObject.Find ("Canvas").transform);
		return fx;
	}
}
