/*
 * Requests portrait orientation on wake, waits two seconds and then loads the title scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class preTitle : MonoBehaviour {

	//==========================================================================
	// Awake
	//==========================================================================
	public void Awake() {
		//for sure set screen orientation
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// The final assignment, portrait, is the orientation left requested.
		Screen.orientation = ScreenOrientation.Portrait;
	}

	//==========================================================================
	// Start
	//==========================================================================
	public void Start() {
		// LoadTitle only waits when it runs through StartCoroutine; calling it directly would do
		// nothing.
		StartCoroutine(LoadTitle());
	}
	
	//==========================================================================
	// Update
	//==========================================================================
	public void Update() {}
	
	//==========================================================================
	// loadTitle
	//==========================================================================
	public IEnumerator LoadTitle() {
		// WaitForSeconds counts scaled time, so with Time.timeScale at zero the title never loads.
		yield return new WaitForSeconds(2);
		Application.LoadLevel("01_title");
	}
}
