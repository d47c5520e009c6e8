/*
 * Fills the time-over screen's two labels with strings from xmlReader, picks the Korean or English
 * title image by language and resizes that image to its native size.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class fxFail : MonoBehaviour {

	private xmlReader xmlReader;
	private userData userData;
	
	public Sprite txt_kor;
	public Sprite txt_en;


	public void Start () {
		xmlReader = GameObject.Find ("_var").GetComponent<xmlReader>();
		userData = GameObject.Find ("_var").GetComponent<userData> ();
		
		GameObject.Find ("txt_timeOver").GetComponent<Text> ().text = xmlReader.StringValue ("timeOver");
		GameObject.Find ("txt_comment").GetComponent<Text> ().text = xmlReader.StringValue ("failComment");

		// Any language other than korean gets the English image.
		if (userData.Language() == "korean") GameObject.Find("txt").GetComponent<Image>().sprite = txt_kor;
		else GameObject.Find("txt").GetComponent<Image>().sprite = txt_en;
		GameObject.Find("txt").GetComponent<Image>().SetNativeSize ();
	}
	
}
