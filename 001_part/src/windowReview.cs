using UnityEngine;

/// <summary>
/// Script of both windows that the result opens: "windowReview" asks for a review, "windowGameAd"
/// shows the other game.
/// </summary>
[System.Serializable]
public class windowReview : MonoBehaviour {

	private gameConfig gameConfig;
	private userData userData;

	public void Start () {
		gameConfig = GameObject.Find ("_var").GetComponent<gameConfig> ();
		userData = GameObject.Find ("_var").GetComponent<userData> ();
	}

	/// <summary>
	/// fxBtns sends this to either window.
	/// </summary>
	public void WindowReviewClose () {
		Destroy (gameObject);
	}

	public void BtnClose () {
		string messageValue = "WindowReviewClose";
		if (gameObject.name == "windowGameAd") messageValue = "WindowGameAdClose";
		StartCoroutine (GameObject.Find ("btnWindowClose").GetComponent<fxBtns> ().TouchToSendMessage (messageValue));
	}

	public void BtnOk () {
		string urlValue = gameConfig.Url47FindDifference ();
		if (gameObject.name == "windowReview") {
			urlValue = gameConfig.UrlGoogleReview ();
			userData.SetIsReviewed (true);
		}
		StartCoroutine (GameObject.Find ("btnWindowOk").GetComponent<fxBtns> ().TouchToOpenUrlAndDestroy (urlValue, gameObject));
	}
}
