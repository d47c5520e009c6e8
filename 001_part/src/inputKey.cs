/*
 * Handles the escape key, which is also the Android back button, by stepping back one scene. The
 * title quits the app, the lobby returns to the title, and each other listed scene returns to the
 * lobby. Scenes not in the list ignore the key.
 */
using UnityEngine;

[System.Serializable]
public class inputKey : MonoBehaviour {
	private gameData _gameData;
	private userData _userData;

	public virtual void Start() {
		// Kept alive across scene loads so the key keeps working in every scene.
		DontDestroyOnLoad(this.gameObject);
		_gameData = GameObject.Find("_var").GetComponent<gameData>();
		_userData = GameObject.Find("_var").GetComponent<userData>();
	}
	
	public virtual void Update() {
		if(Input.GetKeyDown("escape")) {
			print("------------");
			var levelName = Application.loadedLevelName;
			if (levelName=="01_title") {
				Application.Quit();
			} else if (levelName=="02_lobby") {
				Application.LoadLevel("01_title");
			} else if (levelName=="03_ingame") {
				Application.LoadLevel("02_lobby");
			} else if (levelName=="04_result") {
				Application.LoadLevel("02_lobby");
			} else if (levelName=="05_setting") {
				Application.LoadLevel("02_lobby");
			} else if (levelName=="06_credit") {
				Application.LoadLevel("02_lobby");
			} else if (levelName=="07_gallery") {
				Application.LoadLevel("02_lobby");
			} else if (levelName=="08_resultGallery") {
				Application.LoadLevel("02_lobby");
			} else if (levelName=="09_allClear") {
				Application.LoadLevel("02_lobby");
			}
		}
	}
}
