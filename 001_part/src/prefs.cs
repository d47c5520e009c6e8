/*
 * Wraps PlayerPrefs for ints, strings, comma-joined arrays and booleans stored as 1 or 0.
 * EncodeValue hides each character of a string among random filler drawn from noiseString. Each
 * setter writes straight to PlayerPrefs; no member here keeps the values.
 */
using UnityEngine;

[System.Serializable]
public class prefs : MonoBehaviour {
	/// <summary>
	/// The filler alphabet for EncodeValue; it is assigned in Awake, so EncodeValue needs Awake to
	/// have run first.
	/// </summary>
	private string noiseString;

	//========================================================================== 
	// Awake
	//========================================================================== 
	public void Awake() {
		noiseString = "zxcvbnmlkjh-gfdsaqwe+rtyuiop0987!654?321@#%&==";
	}
	
	//========================================================================== 
	// Start
	//========================================================================== 
	public void Start() {
		print ("////// encode value : " + EncodeValue("apple"));
	}
	
	//========================================================================== 
	// SetInt
	//========================================================================== 
	public virtual void SetInt(string keyValue, int intValue) {
		PlayerPrefs.SetInt(keyValue, intValue);
	}
	
	//========================================================================== 
	// GetInt
	//========================================================================== 
	public virtual int GetInt(string keyValue) {
		// A missing key reads as 0, the PlayerPrefs default.
		return PlayerPrefs.GetInt(keyValue);
	}
	
	//========================================================================== 
	// SetString
	//========================================================================== 
	public virtual void SetString(string keyValue, string stringValue) {
		PlayerPrefs.SetString(keyValue, stringValue);
	}
	
	//========================================================================== 
	// GetString
	//========================================================================== 
	public virtual string GetString(string keyValue) {
		return PlayerPrefs.GetString(keyValue);
	}
	
	//========================================================================== 
	// SetArray
	//========================================================================== 
	public virtual void SetArray(string keyValue, UnityScript.Lang.Array arrayValue) {
		// The elements are joined into one comma-separated string under the key.
		string arrayString = arrayValue.join(",");
		PlayerPrefs.SetString(keyValue, arrayString);
	}
	
	//========================================================================== 
	// SetBool
	//========================================================================== 
	public virtual void SetBool(string keyValue, bool boolValue) {
		// True is stored as 1 and false as 0.
		int intValue = 0;
		if (boolValue) {
			intValue = 1;
		} else {
			intValue = 0;
		}
		PlayerPrefs.SetInt(keyValue, intValue);
	}
	
	//========================================================================== 
	// GetBool
	//========================================================================== 
	public virtual bool GetBool(string keyValue) {
		bool boolValue;
		// Only a stored 1 reads as true, so a missing key, which reads as 0, or any other integer
		// gives false.
		if (PlayerPrefs.GetInt(keyValue)==1) {
			boolValue = true;
		} else {
			boolValue = false;
		}
		return boolValue;
	}
	
	//========================================================================== 
	// EncodeValue
	//========================================================================== 
	public virtual string EncodeValue(string stringValue) {
		string encodedString = null;
		// Each input character takes a block of five output characters: the original first, then
		// four random filler characters.
		int lengthX = 5 * stringValue.Length;
		for(int i=0; i <= lengthX - 1; ++i) {
			if (i % 5==0) {
				// For "apple", output positions 0, 5, 10, 15 and 20 hold a, p, p, l and e, with
				// filler at the other twenty positions.
				encodedString += stringValue[i / 5];
			} else {
				// Random.Range with integer bounds excludes the upper bound, so the last character
				// of noiseString is never picked.
				encodedString += noiseString[Random.Range(0, noiseString.Length - 1)];
			}
		}
		// An empty input skips the loop and returns null rather than a string.
		return encodedString;
	}
	
	//========================================================================== 
	// DecodeValue
	//========================================================================== 
	public virtual string DecodeValue(string stringValue) {
		return null;
	}
}
