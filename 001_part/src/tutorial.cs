/*
 * Shows the tutorial image for the stored language under the scene's Canvas. The player can toggle
 * a never-show option, kept as userData's tutorial flag, or close the panel through an fxBtns
 * coroutine.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorial : MonoBehaviour {

	userData userData;
	RectTransform rect;
	xmlReader xmlReader;

	public Sprite checkSprite;
	public Sprite checkSpriteTrue;

	public Sprite tutorial_en;
	public Sprite tutorial_kor;

	public void Awake(){
		userData = GameObject.Find ("_var").GetComponent ("userData") as userData;
		xmlReader = GameObject.Find ("_var").GetComponent ("xmlReader") as xmlReader;
		rect = GetComponent<RectTransform> ();
	}

	public void Start () {
		// SetParent keeps the world scale by default, so the local scale is set back to 1 after
		// the move under the Canvas.
		rect.SetParent(GameObject.Find ("Canvas").GetComponent<RectTransform> () );
		rect.localPosition = GameObject.Find ("Canvas").GetComponent<RectTransform> ().localPosition;
		gameObject.transform.localScale = new Vector3 (1, 1, 1);

		if (userData.Language () == "korean")
			GetComponent<Image>().sprite = tutorial_kor;
		else if (userData.Language () == "english")
			GetComponent<Image>().sprite = tutorial_en;

		GameObject.Find ("btnLabelNever").GetComponent<Text>().text = xmlReader.StringValue("tutorialNever");
		// The check image is inverted against the flag: IsTutorial true shows checkSprite, and
		// false shows checkSpriteTrue.
		GameObject.Find ("btnNeverTutorial").GetComponent<Image>().sprite = userData.IsTutorial () ? checkSprite : checkSpriteTrue;
	}

	public void BtnClose() {
		StartCoroutine(GameObject.Find ("btnCloseTutorial").GetComponent<fxBtns>().TouchToDestroy(gameObject));
	}

	public void NeverTutorial() {
		// Flips the flag and its image together, keeping the same pairing that Start uses.
		if (userData.IsTutorial () == true) {
			GameObject.Find ("btnNeverTutorial").GetComponent<Image>().sprite = checkSpriteTrue;
			userData.SetIsTutorial(false);
		} else {
			GameObject.Find ("btnNeverTutorial").GetComponent<Image>().sprite = checkSprite;
			userData.SetIsTutorial(true);
		}
	}
	
}
