/*
 * Sets the two clear-screen text images to the Korean or English sprites for the saved language,
 * then resizes both images to their sprites' native size.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class fxClear : MonoBehaviour {

	private userData userData;
	public Sprite clearTxt1_kor;
	public Sprite clearTxt1_en;
	public Sprite clearTxt2_kor;
	public Sprite clearTxt2_en;

	public void Start () {
		userData = GameObject.Find ("_var").GetComponent<userData> ();
		if (userData.Language() == "korean") {
			GameObject.Find("clearTxt1").GetComponent<Image>().sprite = clearTxt1_kor;
			GameObject.Find("clearTxt2").GetComponent<Image>().sprite = clearTxt2_kor;
		}
		else if (userData.Language() == "english") {
			GameObject.Find("clearTxt1").GetComponent<Image>().sprite = clearTxt1_en;
			GameObject.Find("clearTxt2").GetComponent<Image>().sprite = clearTxt2_en;
		}
		GameObject.Find("clearTxt1").GetComponent<Image>().SetNativeSize ();
		GameObject.Find("clearTxt2").GetComponent<Image>().SetNativeSize ();
	}
}
