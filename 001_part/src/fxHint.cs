/*
 * Moves a hint popup under the Canvas at the Canvas position, plays its intro, and on FxHintOut
 * plays its exit animation and destroys itself half a second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class fxHint : MonoBehaviour {

	private Animator anim;
	private RectTransform rect;

	public void Start () {
		rect = GetComponent<RectTransform> ();
		rect.SetParent (GameObject.Find("Canvas").GetComponent<RectTransform>());
		// SetParent keeps world scale by default, so the local scale is reset to 1 to follow the
		// Canvas scale.
		rect.localScale = new Vector3(1, 1, 1);
		rect.localPosition = GameObject.Find("Canvas").GetComponent<RectTransform>().localPosition;
		anim = GetComponent<Animator> ();
		anim.Play ("fxHint_in");
	}

	public IEnumerator FxHintOut () {
		print("-----------------------");
		anim.Play ("fxHint_out");
		yield return new WaitForSeconds (0.5f);
		SelfDestroy ();
	}

	public void SelfDestroy () {
		print("-----------------------");
		Destroy (this.gameObject);
	}
}
