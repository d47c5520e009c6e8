// The scenes and prefabs that the start declares (see Game.Declare for the form).
using System.Collections.Generic;

public static partial class Game {
	/// <summary>
	/// Each entry is one prefab. Its first line is the root, whose name becomes its key in
	/// Game.prefabs, and Wire gives that object to any public field of the same name, such as
	/// ingameController's blackScreen, btnIconPrefab or fxClearPrefab, so renaming either side
	/// breaks the link. Both window prefabs use the windowReview script, which chooses its address
	/// and close message by the object's name ("windowReview" or "windowGameAd"). scrollRect looks
	/// up contentItem's children by the names themeImage and uiLabelStage. The picture's
	/// information text starts inactive because of its ! mark.
	/// </summary>
	static readonly string[] Prefabs = {
		"blackScreen Image Animator blackScreen",
		"""
		tutorialPrefab Image Animator tutorial
			btnLabelNever Text
			btnCloseTutorial btn
			btnNeverTutorial btn
		""",
		"""
		contentItem themeItemSelfDestroyer
			themeImage Image
			uiLabelStage Text
			stagePoints
				stageFocus Image
				stagePoint0 Image @-160,0
				stagePoint1 Image @-80,0
				stagePoint2 Image @0,0
				stagePoint3 Image @80,0
				stagePoint4 Image @160,0
		""",
		"btnIconPrefab#btnIcon Image Animator btnIcon",
		"""
		fxClearPrefab fxClear
			clearTxt1 Image
			clearTxt2 Image
		""",
		"""
		fxFailPrefab fxFail
			txt_timeOver Text
			txt_comment Text
			txt Image
		""",
		"""
		fxClockPrefab Animator fxClock
			uiLabelFxClockTimer Text
		""",
		"fxHintPrefab Image Animator fxHint",
		"paintPrefab Image paint",
		"fxPointParticlePrefab fxPointParticle",
		"""
		windowReviewPrefab Image windowReview
			btnWindowOk btn
			btnWindowClose btn
		""",
		"""
		windowGameAdPrefab Image windowReview
			btnWindowOk btn
			btnWindowClose btn
		""",
		"""
		picture Image
			!pictureInformation Text
		""",
	};

	/// <summary>
	/// Each scene is declared afresh when it loads, and Wire matches fields to that scene's own
	/// objects before it falls back to the prefabs. Only 00_preTitle declares _var, _sound and
	/// _googlePlayService, yet later scripts find them by name, for example ingameController and
	/// scrollRect reading gameData from _var. Names and tags that scripts look up have to stay as
	/// written here: Canvas, icons and uiLabelStage in 03_ingame, and the scrollContent,
	/// txtItemPoint and uiLabelItemPointCount tags. The 06_credit and 09_allClear scenes hold no
	/// script.
	/// </summary>
	static readonly Dictionary<string, string> Scenes = new Dictionary<string, string> {
		["00_preTitle"] = """
			_preTitle preTitle
			_var prefs userData gameData gameConfig xmlReader achievementManager inputKey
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
		["02_lobby"] = """
			_mainController lobbyController scrollRect itemPointExpProgressBar
			_ads UnityAds
			Canvas
				bg#lobbyBg Image
				scrollView
					scrollContent#scrollContent
				txtItemPoint#txtItemPoint Text
				uiLabelItemPointCount#uiLabelItemPointCount Text
				itemPointExpProgressBar Animator
					maskBar Image
					gageBar Image
				txtRecord Text
				uiLabelRecord#uiLabelRecord Text
				txtTotalScore Text
				uiLabelTotalScore#uiLabelTotalScore Text
				badgeNew#badgeNew Image
				btnStart btn
				btnGallery btn
					badgeGalleryNew Image
				btnSetting btn
				btnCredit btn
				btnAchievement btn
				btnRank btn
				btnAd btn
				btnFacebook btn
				btnPay btn
			""",
		["03_ingame"] = """
			_mainController ingameController ingameTimer ingameFxClear itemPointExpProgressBar
			Canvas
				timerGage Image
				itemPointExpProgressBar Animator
					maskBar Image
					gageBar Image
				uiLabelStage Text
				txtItemPoint#txtItemPoint Text
				uiLabelItemPointCount#uiLabelItemPointCount Text
				icons
				btnItemClock btn
				btnItemHint btn
			""",
		["04_result"] = """
			_resultController resultController itemPointExpProgressBar
			_ads UnityAds
			Canvas
				bg Image
				resultImageSuccess Image
				resultImageFail Image
				uiLabelResult Text
				uiLabelThemeName Text
				uiLabelStageNum Text
				txtRecord Text
				uiLabelRecord Text
				txtTotalScore Text
				uiLabelTotalScore Text
				txtItemPoint#txtItemPoint Text
				uiLabelItemPointCount#uiLabelItemPointCount Text
				itemPointExpProgressBar Animator
					maskBar Image
					gageBar Image
				btnStart btn
				btnRetry btn
				btnLobby btn
				btnGallery btn
					badgeGalleryNew Image
				btnAchievement btn
				btnRank btn
				btnAd btn
				btnFacebook btn
				btnPay btn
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
		["07_gallery"] = """
			_mainController galleryController scrollRectPicture
			Canvas
				bgBlack Image Animator
				scrollView
					scrollContent#scrollContent
				topUI
					uiLabelTitle Text
					btnClose btn
				bottomUI
					btnPrevious btn
					btnInfo btn
					btnNext btn
				btnSubmit btn
				!notice Image
					uiLabelNoticeComment Text
			""",
		["08_resultGallery"] = """
			_mainController resultGalleryController
			Canvas
				uiLabelTitle Text
				themeImage Image
				txtImage_congratulation Image
				uiTxtComment Text
			""",
		["09_allClear"] = """
			Canvas
				allClear Image
			""",
	};
}
