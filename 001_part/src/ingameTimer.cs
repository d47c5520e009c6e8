/*
 * Counts a round down from the configured maximum while play is enabled. The remaining share is
 * drawn as the gauge's x scale, and the sibling ingameController is told once when time runs out.
 * Play stays off until SetIsPlay(true) is called.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ingameTimer : MonoBehaviour {
	private gameConfig _gameConfig;
	private ingameController _ingameController;
	private float timerValue;
	private bool isPlay;
	public GameObject timerGage;
	private bool isTimerRed;

	public virtual void Start() {
		_gameConfig = GameObject.Find("_var").GetComponent<gameConfig>();
		_ingameController = GetComponent<ingameController>();
		timerValue = _gameConfig.TimerMax();
		isTimerRed = false;
	}
	
	public virtual void Update() {
		if (isPlay) {
			timerValue -= Time.deltaTime;
			Vector3 gageScale = timerGage.transform.localScale;
			// With a maximum of 60 and 15 seconds left, the gauge is 0.25 wide.
			gageScale.x = timerValue / _gameConfig.TimerMax();
			timerGage.transform.localScale = gageScale;
			if (timerValue <= 0) {
				TimeOver();
				isPlay = false;
			}
		}
		// This check runs even while play is off, and only once: with a maximum of 60, the gauge
		// turns red at 12 seconds or less.
		if (!isTimerRed && timerValue <= _gameConfig.TimerMax() * .2f) {
			isTimerRed = true;
			TimerRed();
		}
	}
	
	public virtual void TimerRed() {
		GameObject.Find("timerGage").GetComponent<Image>().color = new Color(1f, 0f, 0f, 1f);
	}
	
	public virtual void SetIsPlay(bool boolValue) {
		isPlay = boolValue;
	}
	
	public virtual void TimeOver() {
		_ingameController.TimeOver();
	}
	
	public virtual float TimerValue() {
		return timerValue;
	}
	
	public virtual void TimerReset() {
		timerValue = 0;
	}
	
	public virtual void DecreaseTimerValue(float penaltyValue) {
		timerValue -= penaltyValue;
		if (timerValue <= 0) timerValue = 0;
	}
}
