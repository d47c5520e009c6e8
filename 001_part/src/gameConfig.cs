/*
 * Holds tuning values and store or page addresses as public fields with defaults, handing each out
 * through a getter that only returns it. The getters are read from other scripts: ingameController
 * takes the penalty and the clock duration during a stage, and windowReview picks the review or
 * other-game address for its OK button.
 */
using UnityEngine;

/// <summary>
/// Settings values, kept as public fields with their defaults and read through the methods.
/// </summary>
[System.Serializable]
public class gameConfig : MonoBehaviour {

	public float timerMax = 60;
	/// <summary>
	/// Seconds the countdown stays stopped after the clock item; ClockPause waits this long, then
	/// restarts the timer only if the stage is still being played.
	/// </summary>
	public float fxClockDuration = 5;
	/// <summary>
	/// Seconds taken off the timer for each tap on an icon that is not the odd one.
	/// </summary>
	public float penaltyValue = 5;
	public int itemPointExpMax = 1000;
	public int itemPointExpValue = 100;
	public int adRewardValue = 1;
	public string verType = "free";
	public string ver = "1.0.0";
	// Store and page addresses; the ids are placeholders, as in GPGS.
	public string urlFacebook = "https://www.facebook.com/YOUR_PAGE_ID";
	public string urlPay = "https://play.google.com/store/apps/details?id=YOUR_PAY_APP_ID";
	public string url47FindDifference = "https://play.google.com/store/apps/details?id=YOUR_47_FIND_DIFFERENCE_APP_ID";
	public string urlGoogleReview = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";

	public float TimerMax () { return timerMax; }
	public float FxClockDuration () { return fxClockDuration; }
	public float PenaltyValue () { return penaltyValue; }
	public int ItemPointExpMax () { return itemPointExpMax; }
	public int ItemPointExpValue () { return itemPointExpValue; }
	public int AdRewardValue () { return adRewardValue; }
	public string VerType () { return verType; }
	public string Ver () { return ver; }
	public string UrlFacebook () { return urlFacebook; }
	public string UrlPay () { return urlPay; }
	public string Url47FindDifference () { return url47FindDifference; }
	public string UrlGoogleReview () { return urlGoogleReview; }
}
