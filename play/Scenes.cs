// The scenes and prefabs that the start declares (see Game.Declare for the form).
using System.Collections.Generic;

public static partial class Game {
	static readonly string[] Prefabs = {
		"blackScreen Image Animator blackScreen",
		"""
		tutorialPrefab Image Animator tutorial
			btnLabelNever Text
			btnCloseTutorial btn
			btnNeverTutorial btn
		""",
	};

	static readonly Dictionary<string, string> Scenes = new Dictionary<string, string> {
		["00_preTitle"] = """
			_preTitle preTitle
			_var prefs userData gameData gameConfig xmlReader inputKey
			_sound AudioSource sound
			_googlePlayService GooglePlayService
			""",
		["01_title"] = """
			_mainController title
			Canvas
				title Image
				start Image
				uiLabelBi Text
				btnStart btn
				btnGoogle btn
			""",
		["05_setting"] = """
			_mainController settingController
			Canvas
				uiLabelTitle Text
				uiLabelPanelLanguage Text
				btnEnglish btn
				btnKorean btn
				uiLabelPanelBGM Text
				btnBGMOn btn
					btnLabelBGMOn Text
				btnBGMOff btn
					btnLabelBGMOff Text
				uiLabelPanelSFX Text
				btnSFXOn btn
					btnLabelSFXOn Text
				btnSFXOff btn
					btnLabelSFXOff Text
				uiLabelComment Text
				uiLabelPanelContact Text
				btnGoogleReview btn
					btnLabelGoogleReview Text
				uiLabelPanelTutorial Text
				btnShowTutorial btn
					btnLabelTutorial Text
				btnClose btn
			""",
		["06_credit"] = """
			Canvas
				credit Image
			""",
		["09_allClear"] = """
			Canvas
				allClear Image
			""",
	};
}
