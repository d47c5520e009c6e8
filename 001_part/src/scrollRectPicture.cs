/*
 * Builds the gallery row when InitScrollRect runs as a coroutine: as many pictures as
 * gameData.GalleryPictureCount reports, numbered from theme 0 and placed 500 apart under the
 * object tagged scrollContent. Each shows its theme's image, and its hidden information text holds
 * the theme's name. The information objects are kept in creation order for callers of
 * PictureInformationsArray. focusThemeId starts at 0 and changes only through the increase and
 * decrease methods.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The gallery's pictures: one per unlocked picture under the scroll content, 500 apart, each
/// with a hidden information panel naming its theme.
/// </summary>
[System.Serializable]
public class scrollRectPicture : MonoBehaviour {

	private gameData gameData;
	private int focusThemeId;
	private UnityScript.Lang.Array pictureInformations = new UnityScript.Lang.Array ();
	public GameObject picture;

	public IEnumerator InitScrollRect () {
		gameData = GameObject.Find ("_var").GetComponent<gameData> ();
		GameObject content = GameObject.FindWithTag ("scrollContent");
		for (int themeId = 0; themeId < gameData.GalleryPictureCount (); themeId++) {
			GameObject item = Instantiate (picture, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
			item.name = "picture" + themeId;
			item.transform.SetParent (content.transform);
			item.transform.localPosition = new Vector3 (500 * themeId, 0, 0);
			item.GetComponent<Image> ().sprite = (Sprite)Resources.Load ("stageTheme/theme_" + themeId, typeof(Sprite));
			GameObject pictureInformation = item.transform.Find ("pictureInformation").gameObject;
			// ThemeName reads strings.xml in the player's current language.
			pictureInformation.GetComponent<Text> ().text = gameData.ThemeName (themeId);
			pictureInformations.Add (pictureInformation);
		}
		yield break;
	}

	public UnityScript.Lang.Array PictureInformationsArray () {
		return pictureInformations;
	}

	public int FocusThemeId () {
		return focusThemeId;
	}

	public void IncreaseFocusThemeId () {
		focusThemeId++;
	}

	public void DecreaseFocusThemeId () {
		focusThemeId--;
	}
}
