/*
 * Runs the gallery scene. Start takes shared components from _var, shows a notice if there are no
 * pictures or starts the picture scroll view if there are, sets the title and fades in through a
 * black-screen prefab. Previous and Next shift the scroll content by 500 units and move the focus
 * index with it. Info enters a full-screen mode that shows each picture's information object,
 * Submit leaves that mode, and Close loads the scene gameData reports as previous.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class galleryController : MonoBehaviour {

	private gameData gameData;
	private userData userData;
	private scrollRectPicture scrollRectPicture;
	private xmlReader xmlReader;
	
	public GameObject notice;
	public GameObject topUI;
	public GameObject bottomUI;
	public GameObject btnSubmit;
	public Sprite bgBlack, bgBasic;

	private bool isFullScreen;
	public GameObject blackScreen;

	public void Start () {
		xmlReader = GameObject.Find ("_var").GetComponent<xmlReader> ();
		gameData = GameObject.Find ("_var").GetComponent<gameData> ();
		userData = GameObject.Find ("_var").GetComponent<userData> ();
		scrollRectPicture = GetComponent<scrollRectPicture> ();

		// The submit button is shown only in full-screen mode, which starts off.
		btnSubmit.SetActive (false);
		isFullScreen = false;

		CheckNotice ();
		SetUILabelLanguage ();

		GameObject transition = (GameObject)Instantiate (blackScreen, new Vector3 (0, 0, 0), Quaternion.identity);
		StartCoroutine (transition.GetComponent<blackScreen> ().In ());
	}

	public void SetUILabelLanguage () {
		GameObject.Find ("uiLabelTitle").GetComponent<Text> ().text = xmlReader.StringValue ("gallery");
	}

	public void CheckNotice () {
		if (gameData.GalleryPictureCount () <= 0) {
			notice.SetActive(true);
			GameObject.Find("uiLabelNoticeComment").GetComponent<Text> ().text = xmlReader.StringValue ("galleryNotice");
		}
		else {
			notice.SetActive(false);
			StartCoroutine (scrollRectPicture.InitScrollRect ());
		}
	}
	
	public void BtnPrevious () {
		
		GameObject.Find ("btnPrevious").GetComponent<fxBtns>().Touched();
		// The content shift and the focus change happen together, so the view and the index stay
		// matched. A focus of 0 blocks the move, so the focus never goes below 0.
		if (gameData.GalleryPictureCount () >= 1 && scrollRectPicture.FocusThemeId () >= 1) {
			GameObject content = GameObject.FindWithTag ("scrollContent");
			content.GetComponent<RectTransform>().localPosition = new Vector3 (content.GetComponent<RectTransform>().localPosition.x + 500, content.GetComponent<RectTransform>().localPosition.y, content.GetComponent<RectTransform>().localPosition.z);
			scrollRectPicture.DecreaseFocusThemeId ();
		}
	}

	public void BtnNext () {

		GameObject.Find ("btnNext").GetComponent<fxBtns>().Touched();
		// The focus index is zero-based. With 3 pictures, Next works only while the focus is 0 or
		// 1, so the focus stays within 0 to 2.
		if (gameData.GalleryPictureCount () >= 1 && scrollRectPicture.FocusThemeId () <= gameData.GalleryPictureCount () - 2) {
			GameObject content = GameObject.FindWithTag ("scrollContent");
			content.GetComponent<RectTransform>().localPosition = new Vector3 (content.GetComponent<RectTransform>().localPosition.x - 500, content.GetComponent<RectTransform>().localPosition.y, content.GetComponent<RectTransform>().localPosition.z);
			scrollRectPicture.IncreaseFocusThemeId ();
		}
	}

	public void BtnInfo () {
		
		GameObject.Find ("btnInfo").GetComponent<fxBtns>().Touched ();
		if (gameData.GalleryPictureCount () >= 1) {
			topUI.SetActive(false);
			bottomUI.SetActive(false);
			btnSubmit.SetActive(true);
			isFullScreen = true;
			
			// Every information object returned here is shown, and BtnSubmit hides the same set
			// when leaving full-screen mode.
			UnityScript.Lang.Array array = scrollRectPicture.PictureInformationsArray ();
			GameObject obj;
			for (int i = 0; i < array.length; i++) {
				obj = (GameObject)array[i];
				obj.SetActive (true);
			}
			GameObject.Find ("bgBlack").GetComponent<Animator> ().Play ("bgBlack_in");
		}
	}
	
	public void BtnClose () {
		
		// The press feedback and the wait run inside the coroutine before the fade-out to the
		// previous scene.
		StartCoroutine (GameObject.Find ("btnClose").GetComponent<fxBtns> ().TouchToLoadLevel (gameData.PreviousScene (), blackScreen));
	}
	
	public void BtnSubmit () {
		
		GameObject.Find ("btnSubmit").GetComponent<fxBtns>().Touched ();
		// Outside full-screen mode the press gives only feedback.
		if (isFullScreen) {
			GameObject.Find ("bgBlack").GetComponent<Animator> ().Play ("bgBlack_out");
			topUI.SetActive(true);
			bottomUI.SetActive(true);
			btnSubmit.SetActive(false);
			isFullScreen = false;
			
			UnityScript.Lang.Array array = scrollRectPicture.PictureInformationsArray ();
			GameObject obj;
			for (int i = 0; i < array.length; i++) {
				obj = (GameObject)array[i];
				obj.SetActive (false);
			}
		}
		
	}
}
