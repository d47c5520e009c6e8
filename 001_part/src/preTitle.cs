using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Boot scene that fixes orientation and moves to the title after two seconds.
/// </summary>
[System.Serializable]
public class preTitle : MonoBehaviour {

	//==========================================================================
	// Awake
	//==========================================================================
	public void Awake() {
		//for sure set screen orientation
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Set last, so portrait is the orientation that stays.
		Screen.orientation = ScreenOrientation.Portrait;
	}

	//==========================================================================
	// Start
	//==========================================================================
	public void Start() {
		StartCoroutine(LoadLobby());
	}
	
	//==========================================================================
	// Update
	//==========================================================================
	public void Update() {}
	
	//==========================================================================
	// loadLobby
	//==========================================================================
	public IEnumerator LoadLobby() {
		yield return new WaitForSeconds(2);
		Application.LoadLevel("01_title");
	}
}
