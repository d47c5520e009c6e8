/*
 * Drives the settings screen. On Start it finds the userData, gameConfig and xmlReader components
 * on the object named "_var" and the sound component on "_sound", sets every toggle pair from the
 * stored settings, fades in a new black screen and fills the text labels. Each button handler
 * writes one setting to userData, then repaints only its own pair, giving the pressed button
 * btnOnSprite and its partner btnOffSprite. Language changes refill the labels, and music changes
 * start or fade the lobby track at once. Leaving, rating and the tutorial all go through fxBtns
 * coroutines on the pressed button.
 */
using UnityEngine;
using UnityEngine.UI;

public class settingController : MonoBehaviour {

	gameConfig gameConfig;
	userData userData;
	sound sound;
	xmlReader xmlReader;

	public GameObject blackScreen;

	public Sprite btnOnSprite;
	public Sprite btnOffSprite;

	public GameObject tutorialPrefab;

	/// <summary>
	/// The lookups must run before InitBtn and SetUiLabel, which read userData and xmlReader.
	/// GameObject.Find only sees active objects, so "_var" and "_sound" must already be active in
	/// the scene.
	/// </summary>
	public void Start () {
		xmlReader = GameObject.Find ("_var").GetComponent ("xmlReader") as xmlReader;
		gameConfig = GameObject.Find ("_var").GetComponent ("gameConfig") as gameConfig;
		userData = GameObject.Find ("_var").GetComponent ("userData") as userData;
		sound = GameObject.Find ("_sound").GetComponent("sound") as sound;
		InitBtn ();

		// A copy of the blackScreen prefab is made for the fade-in, while the prefab reference
		// itself is passed again to TouchToLoadLevel in BtnClose.
		GameObject blackscreen = Instantiate (blackScreen, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
		StartCoroutine (blackscreen.GetComponent<blackScreen> ().In ());
		SetUiLabel ();
	}

	/// <summary>
	/// Any stored language other than "english" lights the Korean button, so an unset or unknown
	/// value shows Korean as chosen.
	/// </summary>
	public void InitBtn(){
		if (userData.Language () == "english") {
			GameObject.Find ("btnEnglish").GetComponent<Image> ().sprite = btnOnSprite;
			GameObject.Find ("btnKorean").GetComponent<Image> ().sprite = btnOffSprite;
		} else {
			GameObject.Find ("btnKorean").GetComponent<Image> ().sprite = btnOnSprite;
			GameObject.Find ("btnEnglish").GetComponent<Image> ().sprite = btnOffSprite;
		}
		if (userData.IsBGM () == true) {
			GameObject.Find ("btnBGMOn").GetComponent<Image> ().sprite = btnOnSprite;
			GameObject.Find ("btnBGMOff").GetComponent<Image> ().sprite = btnOffSprite;
		} else {
			GameObject.Find ("btnBGMOff").GetComponent<Image> ().sprite = btnOnSprite;
			GameObject.Find ("btnBGMOn").GetComponent<Image> ().sprite = btnOffSprite;
		}
		if (userData.IsSFX () == true) {
			GameObject.Find ("btnSFXOn").GetComponent<Image> ().sprite = btnOnSprite;
			GameObject.Find ("btnSFXOff").GetComponent<Image> ().sprite = btnOffSprite;
		} else {
			GameObject.Find ("btnSFXOff").GetComponent<Image> ().sprite = btnOnSprite;
			GameObject.Find ("btnSFXOn").GetComponent<Image> ().sprite = btnOffSprite;
		}
	}

	public void BtnClose() {
		StartCoroutine(GameObject.Find ("btnClose").GetComponent<fxBtns>().TouchToLoadLevel("02_lobby", blackScreen));
	}

	/// <summary>
	/// The language is stored before SetUiLabel runs, so the label lookups happen after the change.
	/// </summary>
	public void BtnEnglish() {
		GameObject.Find ("btnEnglish").GetComponent<fxBtns>().Touched();
		userData.SetLanguage ("english");
		GameObject.Find ("btnEnglish").GetComponent<Image>().sprite = btnOnSprite;
		GameObject.Find ("btnKorean").GetComponent<Image>().sprite = btnOffSprite;
		SetUiLabel ();
	}
	public void BtnKorean() {
		GameObject.Find ("btnKorean").GetComponent<fxBtns>().Touched();
		userData.SetLanguage ("korean");
		GameObject.Find ("btnKorean").GetComponent<Image>().sprite = btnOnSprite;
		GameObject.Find ("btnEnglish").GetComponent<Image>().sprite = btnOffSprite;
		SetUiLabel ();
	}
	/// <summary>
	/// PlayBgm checks IsBGM itself, so SetIsBGM(true) has to come first or nothing would play;
	/// PlayBgm also cancels any fade still running.
	/// </summary>
	public void BtnBGMOn() { 
		GameObject.Find ("btnBGMOn").GetComponent<fxBtns>().Touched();
		userData.SetIsBGM (true);
		GameObject.Find ("btnBGMOn").GetComponent<Image>().sprite = btnOnSprite;
		GameObject.Find ("btnBGMOff").GetComponent<Image>().sprite = btnOffSprite;

		sound.PlayBgm ("lobby");
	}
	public void BtnBGMOff() {
		GameObject.Find ("btnBGMOff").GetComponent<fxBtns>().Touched();
		userData.SetIsBGM (false);
		GameObject.Find ("btnBGMOff").GetComponent<Image>().sprite = btnOnSprite;
		GameObject.Find ("btnBGMOn").GetComponent<Image>().sprite = btnOffSprite;

		// StopBgm only starts the fade that sound.Update carries out, so the music drops over the
		// following frames instead of on this call.
		sound.StopBgm ();
	}
	public void BtnSFXOn() {
		GameObject.Find ("btnSFXOn").GetComponent<fxBtns>().Touched();
		// Only the stored flag changes here; the effects methods in sound read it before they play.
		userData.SetIsSFX (true);
		GameObject.Find ("btnSFXOn").GetComponent<Image>().sprite = btnOnSprite;
		GameObject.Find ("btnSFXOff").GetComponent<Image>().sprite = btnOffSprite;
	}
	public void BtnSFXOff() {
		GameObject.Find ("btnSFXOff").GetComponent<fxBtns>().Touched();
		userData.SetIsSFX (false);
		GameObject.Find ("btnSFXOff").GetComponent<Image>().sprite = btnOnSprite;
		GameObject.Find ("btnSFXOn").GetComponent<Image>().sprite = btnOffSprite;
	}
	public void BtnGoogleReview() {
		// The review address comes from gameConfig and is opened by the fxBtns coroutine on the
		// button.
		StartCoroutine(GameObject.Find ("btnGoogleReview").GetComponent<fxBtns>().TouchToOpenUrl(gameConfig.UrlGoogleReview()));
	}

	/// <summary>
	/// Each label is refilled by key through xmlReader.StringValue, and the BGM and SFX pairs share
	/// the "on" and "off" keys. Every named object needs a Text component, or the access throws a
	/// NullReferenceException.
	/// </summary>
	public void SetUiLabel(){
		GameObject.Find ("uiLabelTitle").GetComponent<Text>().text = xmlReader.StringValue ("setting");
		GameObject.Find ("uiLabelPanelLanguage").GetComponent<Text>().text = xmlReader.StringValue ("language");
		GameObject.Find ("uiLabelPanelBGM").GetComponent<Text>().text = xmlReader.StringValue("backgroundMusic");
		GameObject.Find ("uiLabelPanelSFX").GetComponent<Text>().text = xmlReader.StringValue("soundEffect");
		GameObject.Find ("btnLabelBGMOn").GetComponent<Text>().text = xmlReader.StringValue("on");
		GameObject.Find ("btnLabelBGMOff").GetComponent<Text>().text = xmlReader.StringValue("off");
		GameObject.Find ("btnLabelSFXOn").GetComponent<Text>().text = xmlReader.StringValue("on");
		GameObject.Find ("btnLabelSFXOff").GetComponent<Text>().text = xmlReader.StringValue("off");
		GameObject.Find ("uiLabelComment").GetComponent<Text>().text = xmlReader.StringValue("settingComment");
		GameObject.Find ("btnLabelGoogleReview").GetComponent<Text>().text = xmlReader.StringValue("write");
		GameObject.Find ("uiLabelPanelTutorial").GetComponent<Text>().text = xmlReader.StringValue("tutorial");
		GameObject.Find ("btnLabelTutorial").GetComponent<Text>().text = xmlReader.StringValue("show");
		GameObject.Find ("uiLabelPanelContact").GetComponent<Text>().text = xmlReader.StringValue("googleReview");
	}

	public void ShowTutorial(){
		// The prefab goes to the button's TouchToOpenTutorial coroutine instead of being
		// instantiated here.
		StartCoroutine(GameObject.Find ("btnShowTutorial").GetComponent<fxBtns>().TouchToOpenTutorial(tutorialPrefab));
	}

}
