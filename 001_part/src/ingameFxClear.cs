/*
 * Moves the button icon marked incorrect to its parent's origin at the end of a round, then loads
 * the result scene. SetFxIcon must run before IconToCenter, because Update moves whatever icon
 * SetFxIcon stored, and IconToCenter only raises the flag that Update acts on.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ingameFxClear : MonoBehaviour {
	private bool isCenter;
	private GameObject iconObj;
	private float timer;

	public virtual void Start() {
		isCenter = false;
		timer = 0;
	}
	
	public virtual void SetFxIcon() {
		GameObject[] btnIcons = GameObject.FindGameObjectsWithTag("btnIcon");
		foreach (GameObject obj in btnIcons) {
			if (obj.GetComponent<btnIcon>().IsIncorrect()) {
				// When several icons report incorrect, the last one in the search order is kept.
				iconObj = GameObject.Find(obj.name);
			}
		}
		print ("////////////////////// " + iconObj);
	}
	
	public virtual void Update() {
		if (isCenter) {
			timer += Time.deltaTime;
			Vector3 position = iconObj.GetComponent<RectTransform>().localPosition;
			// Each frame shrinks both axes by 5.5%, so x 200 falls to about 0.1 in roughly 140
			// frames, however long a frame lasts.
			position.x *= 0.945f;
			position.y *= 0.945f;
			iconObj.GetComponent<RectTransform>().localPosition = position;
			// Finishing needs both axes within 0.1 of zero and at least 1.5 seconds of shrinking,
			// so an icon that starts close still waits out the time.
			if (position.x <= .1f && position.x >= -.1f && position.y <= .1f && position.y >= -.1f && timer >= 1.5f) {
				isCenter = false;
				position.x = 0;
				position.y = 0;
				iconObj.GetComponent<RectTransform>().localPosition = position;
				CenterComplete();
			}
		}
	}
	
	public virtual void IconToCenter() {
		isCenter = true;
	}
	
	public virtual void CenterComplete() {
		Application.LoadLevel("04_result");
	}
}
