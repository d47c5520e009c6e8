/*
 * Destroys a theme item once the theme focused in scrollRect is two or more ids away from the id
 * read from the last one or two characters of the object's name.
 */
using UnityEngine;

public class themeItemSelfDestroyer : MonoBehaviour {

	scrollRect scrollRect;
	string itemName;
	int itemId;

	public void Start () {
		scrollRect = GameObject.Find ("_mainController").GetComponent ("scrollRect") as scrollRect;
		itemName = this.gameObject.name;
		// Names of other lengths leave itemId at 0. Example: a 13-character name ending in "12"
		// gives id 12, which survives while the focused id is 11, 12 or 13.
		if(itemName.Length == 13){
			itemName = string.Empty + itemName[11] + itemName[12];
			itemId = int.Parse(itemName);
		}
		else if(itemName.Length == 12){
			itemName = string.Empty + itemName[11];
			itemId = int.Parse(itemName);
		}
	}

	public void Update () {
		if(scrollRect.FocusedThemeId() - itemId >= 2 || scrollRect.FocusedThemeId() - itemId <= -2)
			SelfDestroy();
	}

	public void SelfDestroy(){
		GameObject.Destroy (this.gameObject);
	}
}
