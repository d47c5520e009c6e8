/*
 * Gives its Image one of three colours at random, since Random.Range with integer bounds returns
 * 0, 1 or 2, and destroys its own object five seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class paint : MonoBehaviour {
	private float timer;
	private int colorId;

	public virtual void Start() {
		timer = 5;
		colorId = Random.Range(0,3);
		if (colorId==0) {
			GetComponent<Image>().color = new Color(1f,.9f,.05f,1);
		} else if (colorId==1) {
			GetComponent<Image>().color = new Color(.98f,.4f,.05f,1);
		} else if (colorId==2) {
			GetComponent<Image>().color = new Color(.3f,.9f,.9f,1);
		}
	}
	
	public virtual void Update() {
		timer -= Time.deltaTime;
		if (timer <= 0) Destroy(this.gameObject);
	}
}
