/*
 * Runs the lobby scene. It caches shared components from the _var, _ads and _sound objects, fills
 * in the item, button, badge and text UI, and then reacts to theme scrolling, stage taps and
 * button presses. The focused theme comes from scrollRect and each theme's focused stage from
 * userData. CheckPlayAble turns those into the isPlayAble flag, which SetBtnStart draws and
 * BtnStart checks. Most buttons hand their action to fxBtns coroutines that play the touch effect
 * before loading a scene, sending a message or opening a URL.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class lobbyController : MonoBehaviour {
	private xmlReader _xmlReader;
	private UnityAds _ads;
	private sound _sound;
	private gameConfig _gameConfig;
	private userData _userData;
	private gameData _gameData;
	private scrollRect _scrollRect;
	private itemPointExpProgressBar _itemPointExpProgressBar;
	/// <summary>
	/// Set by CheckPlayAble or SetIsPlayAble; it stays false until one of them runs, so the start
	/// button does nothing before then.
	/// </summary>
	private bool isPlayAble;
	public Sprite itemPointBgSprite;
	public Sprite itemPointBgSpriteDisable;
	public GameObject badgeGalleryNew;
	public Sprite btnStartSpriteAble;
	public Sprite btnStartSpriteDisable;
	public GameObject blackScreen;
	public GameObject tutorialPrefab;
	public Sprite btnSpritePay;
	public Sprite btnSprite47;
	
	public virtual void Start() {
		_xmlReader = GameObject.Find("_var").GetComponent<xmlReader>();
		_ads = GameObject.Find("_ads").GetComponent<UnityAds>();
		_sound = GameObject.Find("_sound").GetComponent<sound>();
		_gameConfig = GameObject.Find("_var").GetComponent<gameConfig>();
		_userData = GameObject.Find("_var").GetComponent<userData>();
		_gameData = GameObject.Find("_var").GetComponent<gameData>();
		_scrollRect = GetComponent<scrollRect>();
		_itemPointExpProgressBar = GetComponent<itemPointExpProgressBar>();
		// SetUIItemBar uses references the progress bar caches in its Awake, which Unity runs
		// before any Start.
		SetUIItemBar();
		SetUIBtnBar();
		SetUIGalleryBadge();
		SetUILabelLanguage();
		print("gallery count : " + _gameData.GalleryPictureCount());
		// A black screen named transition is spawned in its standing state; BlackScreenOut later
		// finds it by that name to run its In coroutine.
		GameObject transition = (GameObject)Instantiate(blackScreen, new Vector3(0, 0, 0), Quaternion.identity);
		transition.name = "transition";
		transition.GetComponent<blackScreen>().Stand();
		// When userData reports the tutorial flag, the tutorial prefab is spawned over the lobby.
		if (_userData.IsTutorial()) {
			ShowTutorial();
		}
		_userData.PrintRecord();
		print("<color=red>OpenedThemeId : " + _userData.OpenedThemeId() + "</color>");
	}
	
	public virtual void BlackScreenOut() {
		StartCoroutine_Auto(GameObject.Find("transition").GetComponent<blackScreen>().In());
	}
	
	public virtual void ShowTutorial() {
		GameObject tutorial = (GameObject)Instantiate(tutorialPrefab, new Vector3(0, 0, 0), Quaternion.identity);
		tutorial.name = "tutorial";
	}
	
	public virtual void SetUILabelLanguage() {
		GameObject.FindWithTag("txtItemPoint").GetComponent<Text>().text		= _xmlReader.StringValue ("point");
		GameObject.Find("txtRecord").GetComponent<Text>().text					= _xmlReader.StringValue ("record");
		GameObject.Find("txtTotalScore").GetComponent<Text>().text				= _xmlReader.StringValue ("totalScore");
	}
	
	public virtual void SetBG(int themeId) {
		Sprite bgSprite = (Sprite)Resources.Load("bgs/bg_" + 1, typeof(Sprite));
		GameObject.FindWithTag("lobbyBg").GetComponent<Image>().sprite = bgSprite;
	}
	
	public virtual void SetUIItemBar() {
		Text uiLabelItemPointCount = GameObject.FindWithTag("uiLabelItemPointCount").GetComponent<Text>();
		uiLabelItemPointCount.text = "" + _userData.ItemPointCount();
		// Zero or fewer points turn both labels red; otherwise they are dark gray.
		if (_userData.ItemPointCount() <= 0) {
			GameObject.FindWithTag("txtItemPoint").GetComponent<Text>().color = new Color(1f, 0f, 0f, 1f);
			GameObject.FindWithTag("uiLabelItemPointCount").GetComponent<Text>().color = new Color(1f, 0f, 0f, 1f);
		} else {
			GameObject.FindWithTag("txtItemPoint").GetComponent<Text>().color = new Color(.3f, .3f, .3f, 1f);
			GameObject.FindWithTag("uiLabelItemPointCount").GetComponent<Text>().color = new Color(.3f, .3f, .3f, 1f);
		}
		_itemPointExpProgressBar.SetProgressBar();
	}
	
	public virtual void SetUIBtnBar() {
		GameObject badgeNew = GameObject.FindWithTag("badgeNew");
		if (_userData.IsNewGallery()) badgeNew.SetActive(true);
		else badgeNew.SetActive(false);
		// Version types other than free and pay leave the button sprite unchanged.
		if (_gameConfig.VerType()=="free") {
			GameObject.Find("btnPay").GetComponent<Image>().sprite = btnSpritePay;
		} else if (_gameConfig.VerType()=="pay") {
			GameObject.Find("btnPay").GetComponent<Image>().sprite = btnSprite47;
		}
	}
	
	public virtual void SetUIScore() {
		Text uiLabelRecord	= GameObject.FindWithTag("uiLabelRecord").GetComponent<Text>();
		Text uiLabelTotalScore	= GameObject.FindWithTag("uiLabelTotalScore").GetComponent<Text>();
		// Shows the record of the focused stage within the focused theme, reading both again on
		// each call.
		uiLabelRecord.text 	= "" + _userData.Record(_scrollRect.FocusedThemeId(), _userData.FocusStageId(_scrollRect.FocusedThemeId()));
		print ("///////// record : " + _userData.Record(_scrollRect.FocusedThemeId(), _userData.FocusStageId(_scrollRect.FocusedThemeId())));
		uiLabelTotalScore.text = "" + _userData.TotalScore();
		print ("///////// totla score : " + _userData.TotalScore());
	}
	
	/// <summary>
	/// Order matters: CheckPlayAble must update isPlayAble before SetBtnStart picks the sprite from
	/// it.
	/// </summary>
	public virtual void SetFocusedThemeId(int themeId) {
		SetBG(themeId);
		CheckPlayAble();
		SetUIScore();
		SetBtnStart();
	}
	
	public virtual void CheckPlayAble() {
		int focusedThemeId = _scrollRect.FocusedThemeId();
		// Playable only when the theme is opened and its focused stage is not past the opened
		// stage. For example, with theme 2 opened up to stage 3, focusing stage 4 of theme 2 gives
		// false, and so does any theme above 2.
		if (focusedThemeId <= _userData.OpenedThemeId()) {
			if (_userData.FocusStageId(focusedThemeId) <= _userData.OpenedStageId(focusedThemeId)) isPlayAble = true;
			else isPlayAble = false;
		} else {
			isPlayAble = false;
		}
	}
	
	public virtual void SetUIGalleryBadge() {
		if (_userData.IsNewGallery()) badgeGalleryNew.SetActive(true);
		else badgeGalleryNew.SetActive(false);
	}
	
	public virtual void SetIsPlayAble(bool boolValue) {
		isPlayAble = boolValue;
	}
	
	public virtual void SetBtnStart() {
		if (isPlayAble) {
			GameObject.Find("btnStart").GetComponent<Image>().sprite = btnStartSpriteAble;
		} else {
			GameObject.Find("btnStart").GetComponent<Image>().sprite = btnStartSpriteDisable;
		}
	}
	
	public virtual void BtnStart() {
		if (isPlayAble==true) {
			_sound.StopBgm();
			// The chosen theme and its focused stage are stored in gameData before the in-game
			// scene starts loading.
			_gameData.SetPresentThemeId(_scrollRect.FocusedThemeId());
			_gameData.SetPresentStageId(_userData.FocusStageId(_scrollRect.FocusedThemeId()));
			StartCoroutine_Auto(GameObject.Find("btnStart").GetComponent<fxBtns>().TouchToLoadLevel("03_ingame", blackScreen));
		}
	}
	
	public virtual void BtnGallery() {
		// Opening the gallery clears the new flag and records the lobby as the scene to return to.
		_userData.SetIsNewGallery(false);
		_gameData.SetPreviousScene("02_lobby");
		StartCoroutine_Auto(GameObject.Find("btnGallery").GetComponent<fxBtns>().TouchToLoadLevel("07_gallery", blackScreen));
	}
	
	public virtual void BtnAchievement() {
		StartCoroutine_Auto(GameObject.Find("btnAchievement").GetComponent<fxBtns>().TouchToSendMessage("ShowAchievement"));
	}
	
	public virtual void BtnRank() {
		StartCoroutine_Auto(GameObject.Find("btnRank").GetComponent<fxBtns>().TouchToSendMessage("ShowRank"));
	}
	
	public virtual void BtnAd() {
		StartCoroutine_Auto(GameObject.Find("btnAd").GetComponent<fxBtns>().TouchToSendMessage("ShowRewarded"));
	}
	
	public virtual void SetUIBtnStage(int themeId, int stageId) {
		// Object paths are built from the ids: theme 2 and stage 3 move
		// contentItem2/stagePoints/stageFocus onto contentItem2/stagePoints/stagePoint3. The stage
		// focus is also saved to userData.
		GameObject btnStageFocus = GameObject.Find("contentItem" + themeId + "/stagePoints/stageFocus");
		string btnStagePointId = "stagePoint" + stageId;
		_userData.SetFocusStageId (themeId, stageId); 
		btnStageFocus.transform.position = GameObject.Find("contentItem" + themeId + "/stagePoints/" + btnStagePointId).transform.position;
		print (">>>>>>>>>>>>>>>> btn theme focus : " + themeId + "  stage focus : " + stageId);
	}
	
	public virtual void BtnStageFocus(int themeId, int stageId) {
		_userData.SetFocusStageId(themeId, stageId);
		SetUIBtnStage(themeId, stageId);
		// After the focus is saved, the stage label, playability, start button and score are
		// refreshed in that order, with CheckPlayAble again before SetBtnStart.
		_scrollRect.SetStageUILabel(themeId, _userData.FocusStageId(themeId));
		CheckPlayAble();
		SetBtnStart();
		SetUIScore();
	}
	
	public virtual void BtnStageFocusBasic() {
		// Reapplies the stage focus already saved for the focused theme without changing it.
		SetUIBtnStage(_scrollRect.FocusedThemeId(),_userData.FocusStageId(_scrollRect.FocusedThemeId()));
		CheckPlayAble();
		SetBtnStart();
		SetUIScore();
	}
	
	public virtual void BtnSetting() {
		StartCoroutine_Auto(GameObject.Find("btnSetting").GetComponent<fxBtns>().TouchToLoadLevel("05_setting", blackScreen));
	}
	
	public virtual void BtnCredit() {
		StartCoroutine_Auto(GameObject.Find("btnCredit").GetComponent<fxBtns>().TouchToLoadLevel("06_credit", blackScreen));
	}
	
	public virtual void GetADReward() {
		// Adds the configured ad reward to the item point count, then redraws the item bar and the
		// experience bar.
		_userData.SetItemPointCount(_userData.ItemPointCount() + _gameConfig.AdRewardValue());
		SetUIItemBar();
	}
	
	public virtual void BtnFacebook() {
		StartCoroutine_Auto(GameObject.Find("btnFacebook").GetComponent<fxBtns>().TouchToOpenUrl(_gameConfig.UrlFacebook()));
	}
	
	public virtual void BtnPay() {
		// Opens a URL chosen by version type, matching the sprite that SetUIBtnBar gave this
		// button.
		if (_gameConfig.VerType()=="free") {
			StartCoroutine_Auto(GameObject.Find("btnPay").GetComponent<fxBtns>().TouchToOpenUrl(_gameConfig.UrlPay()));
		} else if (_gameConfig.VerType()=="pay") {
			StartCoroutine_Auto(GameObject.Find("btnPay").GetComponent<fxBtns>().TouchToOpenUrl(_gameConfig.Url47FindDifference()));
		}
	}
}
