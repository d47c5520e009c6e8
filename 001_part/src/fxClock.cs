/*
 * Counts down a timer whose length comes from gameConfig and shows it each frame rounded to whole
 * seconds, so 2.6 reads "3". When it reaches zero, it plays a sound and an exit animation and
 * destroys itself half a second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class fxClock : MonoBehaviour {

	private gameConfig gameConfig;
	private Animator anim;
	private sound sound;
	private bool isDestroy;

	public Text uiLabelFxClockTimer;
	public float fxClockTimer;

	public void Start () {
		sound = GameObject.Find ("_sound").GetComponent<sound> ();
		gameConfig = GameObject.Find ("_var").GetComponent<gameConfig> ();
		fxClockTimer = gameConfig.FxClockDuration ();
		anim = GetComponent<Animator> ();
		anim.Play ("fxClock_in");
		sound.PlaySfxTimer ();
		isDestroy = false;
	}

	public void Update () {
		fxClockTimer -= Time.deltaTime;
		uiLabelFxClockTimer.text = fxClockTimer.ToString ("N0");

		// The timer keeps falling below zero, so isDestroy stops SelfDestroy from starting again
		// on every later frame.
		if (fxClockTimer <= 0 && !isDestroy) {
			StartCoroutine (SelfDestroy ());
			isDestroy = true;
		}
	}
	
	public IEnumerator SelfDestroy () {
		sound.PlaySfxClockIn ();
		anim.Play ("fxClock_out");
		yield return new WaitForSeconds (0.5f);
		Destroy (this.gameObject);
	}
}
