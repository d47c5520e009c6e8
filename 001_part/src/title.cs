/*
 * Runs the title screen. It fades in a black screen, writes the build label with gameConfig's
 * version, starts the lobby music and picks the title and start images for the stored language.
 * The start button moves to the lobby scene through an fxBtns coroutine.
 */
using UnityEngine;
using UnityEngine.UI;

public class title : MonoBehaviour {

	gameConfig gameConfig;
	userData userData;
	sound sound;

	public GameObject blackScreen;
	public Text uiLabelBi;

	public Sprite spriteTitleEng;
	public Sprite spriteTxtStartEng;

	public Sprite spriteTitleKor;
	public Sprite spriteTxtStartKor;

	/// <summary>
	/// sound is found in Awake so that it is already set when Start calls PlayBgm.
	/// </summary>
	public void Awake(){
		sound = GameObject.Find ("_sound").GetComponent("sound") as sound;
	}

	public void Start () {
		gameConfig = GameObject.Find ("_var").GetComponent ("gameConfig") as gameConfig;
		userData = GameObject.Find ("_var").GetComponent ("userData") as userData;

		GameObject blackscreen = Instantiate (blackScreen, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
		StartCoroutine (blackscreen.GetComponent<blackScreen> ().In ());
		uiLabelBi.text = "MELRANIX STUDIO 2016 Find the Difference ValvaLor FREE. ver " + gameConfig.Ver();

		sound.PlayBgm ("lobby");
		SetTitle ();
	}
	
	public void SetTitle(){
		string l = userData.Language ();
		// Only "korean" and "english" change the images; any other value leaves the sprites set in
		// the scene.
		if (l == "korean") {
			GameObject.Find ("title").GetComponent<Image> ().sprite = spriteTitleKor;
			GameObject.Find ("start").GetComponent<Image> ().sprite = spriteTxtStartKor;
		} else if (l == "english") {
			GameObject.Find ("title").GetComponent<Image> ().sprite = spriteTitleEng;
			GameObject.Find ("start").GetComponent<Image> ().sprite = spriteTxtStartEng;
		}
	}

	public void BtnStart() {
		StartCoroutine (GameObject.Find ("btnStart").GetComponent<fxBtns> ().TouchToLoadLevel ("02_lobby", blackScreen));
	}

	public void BtnGoogle() {
		// SendMessage reaches every script on the object named "_googlePlayService" that has a
		// ShowLeaderboard method.
		GameObject.Find("_googlePlayService").SendMessage("ShowLeaderboard");
	}
}
