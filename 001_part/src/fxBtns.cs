/*
 * Gives every button press the same feedback: the button plays btn_touch and a click sound. Most
 * actions then wait 0.33 seconds so the press shows before they load a scene, send a message, open
 * a URL, destroy an object or open a tutorial. Start must run before any action, because it looks
 * up the sound, _ads and _googlePlayService objects that the actions use.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class fxBtns : MonoBehaviour {

	private Animator anim;
	private GameObject ads;
	private GameObject googlePlayService;
	private sound sound;


	public void Start () {
		sound = GameObject.Find ("_sound").GetComponent<sound> ();
		anim = GetComponent<Animator> ();
		ads = GameObject.Find ("_ads");
		googlePlayService = GameObject.Find ("_googlePlayService");
	}

	public void Touched () {
		anim.Play ("btn_touch");
		sound.PlaySfxBtnClick ();
	}

	/// <summary>
	/// Callers run this through StartCoroutine. After the wait it creates the blackScreen prefab at
	/// the origin and starts that copy's Out coroutine with the scene name, on this button.
	/// </summary>
	public IEnumerator TouchToLoadLevel (string sceneValue, GameObject blackScreen) {
		anim.Play ("btn_touch");
		sound.PlaySfxBtnClick ();
		yield return new WaitForSeconds (0.33f);
		GameObject transition = (GameObject)Instantiate (blackScreen, new Vector3 (0, 0, 0), Quaternion.identity);
		StartCoroutine (transition.GetComponent<blackScreen> ().Out (sceneValue));
	}

	public IEnumerator TouchToSendMessage (string messageValue) {
		anim.Play ("btn_touch");
		sound.PlaySfxBtnClick ();
		yield return new WaitForSeconds (0.33f);
		// Any other message value ends after the press feedback. The windowReview and windowGameAd
		// objects are found by name only after the wait, so they must exist by then.
		switch (messageValue) {
			case "ShowRewarded": 
			print("------------------");
			ads.SendMessage("ShowRewardedAd");
			break;
		case "ShowRank":
			print("------------------");
			googlePlayService.SendMessage("ShowLeaderboard");
			break;
		case "ShowAchievement":
			print("------------------");
			googlePlayService.SendMessage("ShowAchievement");
			break;
			case "WindowReviewClose":
				print("====================");
				GameObject.Find("windowReview").SendMessage(messageValue);
				break;
		case "WindowGameAdClose":
			GameObject.Find("windowGameAd").SendMessage("WindowReviewClose");
			break;
		}
	}

	public IEnumerator TouchToOpenUrl (string urlValue) {
		anim.Play ("btn_touch");
		sound.PlaySfxBtnClick ();
		yield return new WaitForSeconds (0.33f);
		// With an empty string no URL opens, but the press feedback has already played.
		if (urlValue != string.Empty) Application.OpenURL(urlValue);
	}

	public IEnumerator TouchToDestroy (GameObject obj) {
		anim.Play ("btn_touch");
		sound.PlaySfxBtnClick ();
		// An object named tutorial plays its exit animation during the same 0.33-second wait,
		// before it is destroyed.
		if (obj.name == "tutorial") obj.GetComponent<Animator>().Play("tutorial_out");
		yield return new WaitForSeconds (0.33f);
		Destroy (obj);
	}

	public IEnumerator TouchToOpenUrlAndDestroy (string urlValue, GameObject obj) {
		anim.Play ("btn_touch");
		sound.PlaySfxBtnClick ();
		yield return new WaitForSeconds (0.33f);
		if (urlValue != string.Empty) Application.OpenURL(urlValue);
		Destroy (obj);
	}

	public IEnumerator TouchToOpenTutorial (GameObject obj) {
		anim.Play ("btn_touch");
		sound.PlaySfxBtnClick ();
		yield return new WaitForSeconds (0.33f);
		GameObject tutorialWindow = (GameObject)Instantiate (obj, new Vector3 (0, 0, 0), Quaternion.identity);
		// The copy takes the Canvas scale and is named tutorial, which is the name TouchToDestroy
		// checks before playing the exit animation.
		tutorialWindow.GetComponent<RectTransform> ().localScale = GameObject.Find ("Canvas").GetComponent<RectTransform> ().localScale;
		tutorialWindow.name = "tutorial";
	}
}
