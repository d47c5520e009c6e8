/*
 * Drives the item point experience bar. On start it picks the mask sprite for the lobby or the
 * in-game scene. SetProgressBar sizes the bar from the stored and the maximum experience, and
 * FxItemBarFull plays the full animation and then the increase animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class itemPointExpProgressBar : MonoBehaviour {
	private Animator anim;
	private gameConfig _gameConfig;
	private userData _userData;
	public GameObject gageBar;
	public Sprite maskIngame;
	public Sprite maskLobby;

	public virtual void Awake() {
		_userData = GameObject.Find("_var").GetComponent<userData>();
		_gameConfig = GameObject.Find("_var").GetComponent<gameConfig>();
		anim = GameObject.Find("itemPointExpProgressBar").GetComponent<Animator>();
	}
	
	public virtual void Start() { SetMask(); }
	
	public virtual void SetMask() {
		if(Application.loadedLevelName == "02_lobby") {
			GameObject.Find("maskBar").GetComponent<Image>().sprite = maskLobby;
		} else if(Application.loadedLevelName == "03_ingame") {
			GameObject.Find("maskBar").GetComponent<Image>().sprite = maskIngame;
		}
	}
	
	/// <summary>
	/// Must be started as a coroutine; the half-second wait lets the full animation show before the
	/// increase animation replaces it.
	/// </summary>
	public virtual IEnumerator FxItemBarFull() {
		anim.Play("fxPointBar_full");
		yield return new WaitForSeconds (.5f);
		FxItemBarIncrease();
	}
	
	public virtual void FxItemBarIncrease() {
		anim.Play("fxPointBar_increasePoint");
	}
	
	public virtual void SetProgressBar() {
		print("++++++" + _gameConfig.ItemPointExpMax());
		int maxExp = _gameConfig.ItemPointExpMax();
		int presentExp = _userData.ItemPointExp();
		print("////////////// present Exp. : " + presentExp + "  max Exp : " + maxExp);
		// Zero or negative experience hides the bar instead of drawing it at zero width.
		if (presentExp<=0) {
			gageBar.SetActive(false);
		} else {
			gageBar.SetActive(true);
			// With 3 of 10 experience, the x scale becomes 0.3.
			float gageValue = (float)presentExp / (float)maxExp;
			Vector3 gageScale = gageBar.transform.localScale;
			gageScale.x = gageValue;
			gageBar.transform.localScale = gageScale;
		}
	}
}
