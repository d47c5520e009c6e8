using UnityEngine;

/// <summary>
/// Unlocks the Google Play achievement that stands for each of the game's achievement ids.
/// </summary>
[System.Serializable]
public class achievementManager : MonoBehaviour {

	/// <summary>
	/// 0: the first stage cleared; 1 and 2: theme 1 and theme 2 completed; 21: cleared with 55 s or
	/// more left; 22: cleared with 5 s or less left.
	/// </summary>
	public void SolveAchievement (int achievementId) {
		string code = null;
		switch (achievementId) {
		case 0:
			code = GPGS.achievement_1;
			break;
		case 1:
			code = GPGS.achievement_2;
			break;
		case 2:
			code = GPGS.achievement_3;
			break;
		case 21:
			code = GPGS.achievement_4;
			break;
		case 22:
			code = GPGS.achievement_5;
			break;
		}
		GameObject.Find ("_googlePlayService").SendMessage ("OpenAchievement", code);
	}
}
