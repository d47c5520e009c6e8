/*
 * Loads strings.xml once in Awake, then looks up a key's text in the player's current language on
 * each call, so a language change shows on the next lookup.
 */
using UnityEngine;
using System.Xml;

/// <summary>
/// Label strings in the player's language, from Resources/strings.xml.
/// </summary>
[System.Serializable]
public class xmlReader : MonoBehaviour {

	userData userData;
	XmlDocument strings;

	public void Awake () {
		userData = GetComponent<userData> ();
		strings = new XmlDocument ();
		strings.LoadXml (((TextAsset)Resources.Load ("strings", typeof(TextAsset))).text);
	}

	public string StringValue (string keyValue) {
		return strings.SelectSingleNode ("strings/string[@key='" + keyValue + "']/" + userData.Language ()).InnerText;
	}
}
