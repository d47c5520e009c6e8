using UnityEngine;

/// <summary>
/// One icon of the stage; a tap hands it to ingameController.
/// </summary>
[System.Serializable]
public class btnIcon : MonoBehaviour {

	private bool isIncorrect;

	public bool IsIncorrect () {
		return isIncorrect;
	}

	public void SetIsIncorrect (bool boolValue) {
		isIncorrect = boolValue;
	}

	public void Touched () {
		GameObject.Find ("_mainController").GetComponent<ingameController> ().TouchIcon (this);
	}
}
