using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The lobby's theme list: one contentItem per theme under the scroll content, 500 apart. The
/// focused theme is the item nearest the content's position.
/// </summary>
[System.Serializable]
public class scrollRect : MonoBehaviour {

	private lobbyController lobbyController;
	private gameData gameData;
	private userData userData;
	private GameObject content;
	private int focusedThemeId;
	public GameObject contentItem;

	public void Start () {
		lobbyController = GetComponent<lobbyController> ();
		gameData = GameObject.Find ("_var").GetComponent<gameData> ();
		userData = GameObject.Find ("_var").GetComponent<userData> ();
		content = GameObject.FindWithTag ("scrollContent");
		focusedThemeId = gameData.PresentThemeId ();
		content.transform.localPosition = new Vector3 (-500 * focusedThemeId, content.transform.localPosition.y, content.transform.localPosition.z);
		for (int themeId = 0; themeId < gameData.ThemeCount (); themeId++) CreateItem (themeId);
		StartCoroutine (InitFocus ());
	}

	/// <summary>
	/// Waits one frame, so lobbyController has run its Start, then fades the lobby in.
	/// </summary>
	IEnumerator InitFocus () {
		yield return null;
		lobbyController.SetFocusedThemeId (focusedThemeId);
		lobbyController.BtnStageFocusBasic ();
		lobbyController.BlackScreenOut ();
	}

	public void Update () {
		int themeId = (int)System.Math.Round (-content.transform.localPosition.x / 500);
		themeId = System.Math.Max (0, System.Math.Min (gameData.ThemeCount () - 1, themeId));
		if (themeId != focusedThemeId) {
			focusedThemeId = themeId;
			// themeItemSelfDestroyer removes the items far from the focus; the neighbours come back.
			if (themeId >= 1 && GameObject.Find ("contentItem" + (themeId - 1)) == null) CreateItem (themeId - 1);
			if (themeId + 1 < gameData.ThemeCount () && GameObject.Find ("contentItem" + (themeId + 1)) == null) CreateItem (themeId + 1);
			lobbyController.SetFocusedThemeId (themeId);
			lobbyController.BtnStageFocusBasic ();
		}
	}

	void CreateItem (int themeId) {
		GameObject item = Instantiate (contentItem, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
		item.name = "contentItem" + themeId;
		item.transform.SetParent (content.transform);
		item.transform.localPosition = new Vector3 (500 * themeId, 0, 0);
		item.transform.Find ("themeImage").GetComponent<Image> ().sprite = (Sprite)Resources.Load ("stageTheme/theme_" + themeId, typeof(Sprite));
		SetStageUILabel (themeId, userData.FocusStageId (themeId));
	}

	public void SetStageUILabel (int themeId, int stageId) {
		Text uiLabelStage = GameObject.Find ("contentItem" + themeId + "/uiLabelStage").GetComponent<Text> ();
		if (userData.Language () == "korean") uiLabelStage.text = "스테이지 " + (stageId + 1);
		else uiLabelStage.text = "STAGE " + (stageId + 1);
	}

	public int FocusedThemeId () {
		return focusedThemeId;
	}
}
