using UnityEngine;
using System.Collections;

/// <summary>
/// Script of the transition prefab: fades the screen in or out, or keeps it black.
/// </summary>
[System.Serializable]
public class blackScreen : MonoBehaviour {

	private Animator anim;

	public void Awake () {
		anim = GetComponent<Animator> ();
	}

	public IEnumerator In () {
		anim.Play ("blackScreen_in");
		yield return new WaitForSeconds (0.5f);
		Destroy (gameObject);
	}

	public IEnumerator Out (string sceneValue) {
		anim.Play ("blackScreen_out");
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel (sceneValue);
	}

	public void Stand () {
		anim.Play ("blackScreen_stand");
	}
}
