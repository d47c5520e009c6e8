/*
 * Runs the result screen after a stage ends: it reads the finished run from gameData and writes
 * progress back into userData. Start looks up shared objects by name, then calls the setup steps
 * in a fixed order: achievements, background, item-point experience, record and unlock
 * bookkeeping, button state, gallery badge and labels. SetRecordArray chooses loadLevelName and
 * SetBtnStart sets isBtnNext, and BtnNextStage later reads both, so it depends on Start having run
 * first. The button handlers load other scenes or forward message names through fxBtns coroutines,
 * and GetADReward adds item points and redraws the labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class resultController : MonoBehaviour {
    //ref
    xmlReader xmlReader;
    /// <summary>
    /// Kept as a GameObject rather than a component because it is only reached through
    /// SendMessage("ShowInterstitial").
    /// </summary>
    GameObject ads;
    /// <summary>
    /// Also reached only by SendMessage, which passes the total score to PostScore.
    /// </summary>
    GameObject googlePlayService;
    sound sound;
    gameConfig gameConfig;
    userData userData;
    ingameController ingameController;
    itemPointExpProgressBar itemPointExpProgressBar;
    gameData gameData;
    achievementManager achievementManager;
	//ref-ui
    public Text uiLabelTotalScore;
    public Text uiLabelRecord;
    public Text uiLabelStageNum;
	public Text uiLabelResult;
    public Text uiLabelThemeName;
    //sprite
    public Sprite btnStartAbleSprite;
    public Sprite btnStartDisableSprite;
    public GameObject blackScreen;
    public Sprite bgSpriteClear;
    public Sprite bgSpriteFail;
    public Sprite btnSpriteRetry;
    public Sprite btnSpriteRetryGreen;
    public GameObject badgeGalleryNew;
	//prefab
	public GameObject windowReviewPrefab;
	public GameObject windowGameAdPrefab;
    //local
    string loadLevelName;
    //sub
	public GameObject resultImageFail;
	public GameObject resultImageSuccess;
    public Sprite maskFail;
    public Sprite maskSuccess;
    public Sprite btnSpritePay;
    public Sprite btnSprite47;
    //setbtnstart
    private bool isBtnNext = false;
    //=====
    void Start () {
        xmlReader = GameObject.Find("_var").GetComponent<xmlReader>();
        googlePlayService = GameObject.Find("_googlePlayService");
        ads = GameObject.Find("_ads");
        sound = GameObject.Find("_sound").GetComponent<sound>();
        gameConfig = GameObject.Find("_var").GetComponent<gameConfig>();
        ingameController = GetComponent<ingameController>();
        gameData = GameObject.Find("_var").GetComponent<gameData>();
        userData = GameObject.Find("_var").GetComponent<userData>();
        // The progress bar is a component on the "_resultController" object, not on the shared
        // "_var" object.
        itemPointExpProgressBar = GameObject.Find("_resultController").GetComponent<itemPointExpProgressBar>();
        achievementManager = GameObject.Find("_var").GetComponent<achievementManager>();
        //===== log
        print("//////////////////////////////////////////////\n");
        print("///// RESULT /////////////////////////////////\n");
        print("//////////////////////////////////////////////\n");
        // The counter rises on every visit to this screen, and the interstitial is requested only
        // on the visit where it reads exactly 5. Nothing here resets it.
        userData.IncreaseInterstitialAdCount();
        if (userData.InterstitialAdCount() == 5)
            ads.SendMessage("ShowInterstitial");
        //=====
        isBtnNext = false;
        // Order matters. SetRecordArray runs before SetUILabel so the record label shows the score
        // it just saved, and SetItemPointExpBonus runs before SetUILabel so the item-point count
        // includes any point gained from overflow.
        CheckAchievement();
        SetBg();
        SetItemPointExpBonus();
        SetRecordArray();
        SetBtnStart();
        SetUIGalleryBadge();
        SetUILabel();
        SetUILabelLanguage();
        //=====
        if (gameData.PreviousScene() != "04_result")
            sound.PlayBgm("result");
        // The total score is posted on every visit. The result music above is skipped when
        // BtnGallery has set the previous scene to 04_result.
        UploadTotalScore();
	    //=====
	    if (!userData.IsReviewed())
	    {
	        // Until the player has reviewed, every visit counts. The count is never reset on this
	        // path, so the review window opens at counts 3, 6, 9 and so on.
	        userData.IncreaseAppActionCount();
	        if (userData.AppActionCount() >= 3 && userData.AppActionCount() % 3 == 0)
	        {
	            GameObject window = Instantiate(windowReviewPrefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
	            // The window is instantiated at the scene root, outside the Canvas, so it copies
	            // the Canvas scale to match the current UI scaling.
	            window.GetComponent<RectTransform>().localScale = GameObject.Find("Canvas").GetComponent<RectTransform>().localScale;
	            window.name = "windowReview";
	        }
	    }
	    else
	    {
	        // After a review, the game-ad window opens on every tenth visit. The count is reset to
	        // 0, so the next one comes ten visits later.
	        userData.IncreaseAppActionCount();
	        if (userData.AppActionCount() % 10 == 0)
	        {
	            userData.SetAppActionCount(0);
	            GameObject window = Instantiate(windowGameAdPrefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
	            window.GetComponent<RectTransform>().localScale = GameObject.Find("Canvas").GetComponent<RectTransform>().localScale;
	            window.name = "windowGameAd";
	        }
	    }
        //=====
        GameObject blackScreenIn = Instantiate(blackScreen, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        StartCoroutine(blackScreenIn.GetComponent<blackScreen>().In());
	}
    //---------------------------------------
    public void CheckAchievement()
    {
        // Achievements are checked only for a cleared stage. 21 needs at least 55 left and 22
        // needs 5 or fewer, so at most one of these two fires. 0 is for stage 0 of theme 0 and can
        // fire alongside either.
        if (gameData.IsClear())
        {
            if (gameData.LeftTime() >= 55)
            {
                achievementManager.SolveAchievement(21);
            }
            else if (gameData.LeftTime() <= 5)
            {
                achievementManager.SolveAchievement(22);
            }
            if (gameData.PresentThemeId() == 0 && gameData.PresentStageId() == 0)
            {
                achievementManager.SolveAchievement(0);
            }
        }
    }
    public void UploadTotalScore()
    {
        googlePlayService.SendMessage("PostScore", userData.TotalScore());
        
    }
    public void SetUIGalleryBadge()
    {
        if (userData.IsNewGallery())
            badgeGalleryNew.SetActive(true);
        else
            badgeGalleryNew.SetActive(false);
    }
    public void SetBg()
    {
        // IsClear returns a bool, so the else-if acts as a plain else. bg and maskBar are found by
        // name in the scene.
        if (gameData.IsClear() == true)
        {
            GameObject.Find("bg").GetComponent<Image>().sprite = bgSpriteClear;
            GameObject.Find("maskBar").GetComponent<Image>().sprite = maskSuccess;
			resultImageSuccess.SetActive(true);
			resultImageFail.SetActive(false);
        }else if(gameData.IsClear() == false)
        {
            GameObject.Find("bg").GetComponent<Image>().sprite = bgSpriteFail;
            GameObject.Find("maskBar").GetComponent<Image>().sprite = maskFail;
			resultImageSuccess.SetActive (false);
			resultImageFail.SetActive (true);
        }
    }
    /// <summary>
    /// On a clear, this picks the scene BtnNextStage will load and unlocks progress. Unlocking
    /// happens only when the cleared stage is the furthest opened stage of its theme. Then the next
    /// stage gets a record of 0, or, on the theme's last stage, stage 0 of the next theme does, and
    /// with no next theme the all-clear flag is set. The new score is saved as this stage's record
    /// only at the end, after the checks above have read the old one.
    /// </summary>
    public void SetRecordArray()
    {
        if (gameData.IsClear() == true)
        {
            print("-------------------");
            // Example: theme 1 with OpenedStageId 3 and a next stage. Clearing stage 3 writes
            // record 0 for stage 4, while clearing stage 1 takes the else branch and only points
            // back to 03_ingame.
            if (gameData.PresentStageId() == userData.OpenedStageId(gameData.PresentThemeId()))
            {
                print("-------------------");
                if (gameData.IsNextStage())
                {
                    print("-----------------");
                    userData.SetRecord(gameData.PresentThemeId(), gameData.PresentStageId()+1, 0);
                    loadLevelName = "03_ingame";
                }else if (!gameData.IsNextStage())
                {
                    // A record of 0 marks a last stage that has never been cleared, because
                    // unlocking stores 0. On the first clear, this sets the new-gallery flag,
                    // solves achievement themeId+1 and routes to the gallery scene. Later clears
                    // go to the lobby.
                    if(userData.Record(gameData.PresentThemeId(), gameData.PresentStageId()) == 0)
                    {
                        print("-----------------");
                        userData.SetIsNewGallery(true);
                        achievementManager.SolveAchievement(gameData.PresentThemeId() + 1);
                        loadLevelName = "08_resultGallery";
                    }else
                    {
                        print("-----------------");
                        loadLevelName = "02_lobby";
                    }
                    //====
                    if (gameData.IsNextTheme())
                    {
                        print("-------------------");
                        // This runs on every clear of the theme's last stage while it is the
                        // furthest opened stage, not only the first clear.
                        userData.SetRecord(gameData.PresentThemeId()+1, 0, 0);
                    }else if (!gameData.IsNextTheme())
                    {
                        print("-------------------");
                        // With no later theme, the all-clear scene replaces the gallery or lobby
                        // choice made above.
                        userData.SetIsAllClear(true);
                        loadLevelName = "09_allClear";
                    }
                }
            }else
            {
                loadLevelName = "03_ingame";
                print("-----------------");
            }
            //===
            userData.SetRecord(gameData.PresentThemeId(), gameData.PresentStageId(), gameData.Score());
        }else if (gameData.IsClear() == false)
        {
            print("/// clear fail");
            // On a fail, loadLevelName is set only when a next stage exists; BtnNextStage reads it
            // only in that next-stage branch.
            if (gameData.IsNextStage() == true)
                loadLevelName = "03_ingame";
        }
	}
    public void SetItemPointExpBonus()
    {
        int bonusExp = 0;
        print(">>>>>>>>>>>>> bonusExp : " + bonusExp);
        if (gameData.IsClear())
        {
            // A clear adds ItemPointExpValue plus 200 times the fraction LeftTime/TimerMax, cast
            // to int. Example: a value of 100 with half the timer left gives 100 + 0.5*200 = 200.
            bonusExp = (int)(gameConfig.ItemPointExpValue() + (gameData.LeftTime() / gameConfig.TimerMax()) * 200);
            if (userData.ItemPointExp() + bonusExp < gameConfig.ItemPointExpMax())
            {
                userData.SetItemPointExp(userData.ItemPointExp() + bonusExp);
                itemPointExpProgressBar.FxItemBarIncrease();
            }else
            {
                // Reaching the max grants one item point and carries the excess over. Example: exp
                // 900, bonus 200 and max 1000 add one point and leave exp at 100. Only one point
                // is added per call, whatever the size of the excess.
                int overflowedExp = (bonusExp + userData.ItemPointExp()) - gameConfig.ItemPointExpMax();
                userData.SetItemPointCount(userData.ItemPointCount() + 1);
                userData.SetItemPointExp(overflowedExp);
                StartCoroutine(itemPointExpProgressBar.FxItemBarFull());
            }
        }else
        {
            bonusExp = 0;
            userData.SetItemPointExp(userData.ItemPointExp() + bonusExp);
        }
        // The bar is redrawn in both the clear and fail cases, after any increase or full effect
        // has been started.
        itemPointExpProgressBar.SetProgressBar();
    }
    public void SetUILabelLanguage()
    {
        // Fixed captions come from xmlReader by key; the values shown beside them are set in
        // SetUILabel.
        GameObject.Find("txtRecord").GetComponent<Text>().text = xmlReader.StringValue("record");
        GameObject.Find("txtTotalScore").GetComponent<Text>().text = xmlReader.StringValue("totalScore");
        GameObject.Find("txtItemPoint").GetComponent<Text>().text = xmlReader.StringValue("point");
    }
    public void SetUILabel()
    {
        // The item-point labels are found by tag, while the buttons are found by name.
        GameObject.FindWithTag("uiLabelItemPointCount").GetComponent<Text>().text = "" + userData.ItemPointCount();
        // The btnPay sprite follows the version type, as BtnPay's target URL does. Any other value
        // leaves the sprite unchanged.
        if (gameConfig.VerType() == "free")
            GameObject.Find("btnPay").GetComponent<Image>().sprite = btnSpritePay;
        else if(gameConfig.VerType() == "pay")
            GameObject.Find("btnPay").GetComponent<Image>().sprite = btnSprite47;
        // Zero or fewer points turn both item-point labels red, otherwise dark grey. GetADReward
        // re-runs this method so the colour updates after a reward.
        if (userData.ItemPointCount() <= 0)
        {
            GameObject.FindWithTag("txtItemPoint").GetComponent<Text>().color = new Color(1, 0, 0, 1);
            GameObject.FindWithTag("uiLabelItemPointCount").GetComponent<Text>().color = new Color(1, 0, 0, 1);
        }
        else
        {
            GameObject.FindWithTag("txtItemPoint").GetComponent<Text>().color = new Color(0.3f, 0.3f, 0.3f, 1);
            GameObject.FindWithTag("uiLabelItemPointCount").GetComponent<Text>().color = new Color(0.3f, 0.3f, 0.3f, 1);
        }
        uiLabelThemeName.text = gameData.ThemeName(gameData.PresentThemeId());
        uiLabelTotalScore.text = "" + userData.TotalScore();
        // This shows the record SetRecordArray may just have written for the current theme and
        // stage.
        uiLabelRecord.text = "" + userData.Record(gameData.PresentThemeId(), gameData.PresentStageId());
        // Stage ids start at 0, so the label shows id+1: stage 0 reads as 1.
        if (userData.Language() == "korean")
            uiLabelStageNum.text = "스테이지 " + (gameData.PresentStageId()+1);
        else
            uiLabelStageNum.text = "STAGE " + (gameData.PresentStageId()+1);
        if (gameData.IsClear() == true)
            if(userData.Language() == "korean")
                uiLabelResult.text = "클리어 성공";
            else
                uiLabelResult.text = "SUCCESS";
        else if (gameData.IsClear() == false)
            if (userData.Language() == "korean")
                uiLabelResult.text = "클리어 실패";
            else
                uiLabelResult.text = "FAIL";
    }
    /// <summary>
    /// Decides whether the next button is usable in three cases that mirror BtnNextStage: the last
    /// stage of the last theme, a stage with a following stage, and the last stage of a theme with
    /// a following theme. A clear always enables it. Otherwise it is enabled only if this stage
    /// already has a record, a later stage of this theme is opened, or a later theme is opened.
    /// isBtnNext stores the result for BtnNextStage.
    /// </summary>
    public void SetBtnStart()
    {
        print("<color=green>+++++++++++++++ " + userData.OpenedThemeId() + "</color>");
        if (gameData.IsNextStage() == false && gameData.IsNextTheme() == false)
        {
            if (gameData.IsClear() == true)
            {
                GameObject.Find("btnStart").GetComponent<Image>().sprite = btnStartAbleSprite;
                GameObject.Find("btnRetry").GetComponent<Image>().sprite = btnSpriteRetryGreen;
                isBtnNext = true;
            }else if (userData.Record(gameData.PresentThemeId(), gameData.PresentStageId()) >= 1)
            {
                GameObject.Find("btnStart").GetComponent<Image>().sprite = btnStartAbleSprite;
                GameObject.Find("btnRetry").GetComponent<Image>().sprite = btnSpriteRetryGreen;
                isBtnNext = true;
            }else
            {
                GameObject.Find("btnStart").GetComponent<Image>().sprite = btnStartDisableSprite;
                GameObject.Find("btnRetry").GetComponent<Image>().sprite = btnSpriteRetry;
                isBtnNext = false;
            }
        }else if(gameData.IsNextStage() == true)
        {
            if (gameData.IsClear() == true)
            {
                GameObject.Find("btnStart").GetComponent<Image>().sprite = btnStartAbleSprite;
                GameObject.Find("btnRetry").GetComponent<Image>().sprite = btnSpriteRetryGreen;
                isBtnNext = true;
            }else if (gameData.PresentStageId() <= userData.OpenedStageId(gameData.PresentThemeId()) -1)
            {
                GameObject.Find("btnStart").GetComponent<Image>().sprite = btnStartAbleSprite;
                GameObject.Find("btnRetry").GetComponent<Image>().sprite = btnSpriteRetryGreen;
                isBtnNext = true;
            }else
            {
                GameObject.Find("btnStart").GetComponent<Image>().sprite = btnStartDisableSprite;
                GameObject.Find("btnRetry").GetComponent<Image>().sprite = btnSpriteRetry;
                isBtnNext = false;
            }
        }else if(gameData.IsNextStage() == false)
        {
            if (gameData.IsClear() == true)
            {
                print("================================");
                GameObject.Find("btnStart").GetComponent<Image>().sprite = btnStartAbleSprite;
                GameObject.Find("btnRetry").GetComponent<Image>().sprite = btnSpriteRetryGreen;
                isBtnNext = true;
            }else if (gameData.PresentThemeId() <= userData.OpenedThemeId() - 1)
            {
                print("================================");
                GameObject.Find("btnStart").GetComponent<Image>().sprite = btnStartAbleSprite;
                GameObject.Find("btnRetry").GetComponent<Image>().sprite = btnSpriteRetryGreen;
                isBtnNext = true;
            }else
            {
                print("================================");
                GameObject.Find("btnStart").GetComponent<Image>().sprite = btnStartDisableSprite;
                GameObject.Find("btnRetry").GetComponent<Image>().sprite = btnSpriteRetry;
                isBtnNext = false;
            }
        }
    }
    /// <summary>
    /// The click sound plays even when the button is locked. The branches follow the same three
    /// cases as SetBtnStart, so both must change together.
    /// </summary>
    public void BtnNextStage()
    {
        sound.PlaySfxBtnClick();
        if (isBtnNext == true)
        {
            if (gameData.IsNextStage() == false && gameData.IsNextTheme() == false)
            {
                if (gameData.IsClear() == true)
                {
                    Application.LoadLevel("09_allClear");
                }else if (userData.Record(gameData.PresentThemeId(), gameData.PresentStageId()) >= 1)
                { Application.LoadLevel("09_allClear"); }
            }else if (gameData.IsNextStage() == true)
            {
                if (gameData.IsClear() == true)
                {
                    // The stage id is advanced before loading, so the scene that loads gets the
                    // following stage.
                    gameData.SetPresentStageId(gameData.PresentStageId()+1);
                    Application.LoadLevel(loadLevelName);
                }else if (gameData.PresentStageId() <= userData.OpenedStageId(gameData.PresentThemeId())-1)
                {
                    gameData.SetPresentStageId(gameData.PresentStageId() + 1);
                    Application.LoadLevel(loadLevelName);
                }
            }else if (gameData.IsNextStage() == false)
            {
                if (gameData.IsClear() == true)
                {
                    if (gameData.IsNextTheme() == true)
                    {
                        // Moving to a new theme resets the stage to 0. The scene is whichever one
                        // SetRecordArray chose, for example the gallery on a first clear.
                        gameData.SetPresentThemeId(gameData.PresentThemeId() + 1);
                        gameData.SetPresentStageId(0);
                        Application.LoadLevel(loadLevelName);
                    }else if (gameData.IsNextTheme() == false)
                    {
                        Application.LoadLevel("09_allClear");
                    }
                }else if (gameData.PresentThemeId() <= userData.OpenedThemeId() - 1)
                {
                    // A failed stage in an already passed theme selects the next theme's first
                    // stage and goes to the lobby.
                    gameData.SetPresentThemeId(gameData.PresentThemeId() + 1);
                    gameData.SetPresentStageId(0);
                    Application.LoadLevel("02_lobby");
                }
            }
        }
    }
    public void BtnLobby()
    {
        sound.PlayBgm("lobby");
        // The load runs through the TouchToLoadLevel coroutine in fxBtns, which receives the
        // blackScreen prefab.
        StartCoroutine(GameObject.Find("btnLobby").GetComponent<fxBtns>().TouchToLoadLevel("02_lobby", blackScreen));
    }
    public void BtnRetry()
    {
        // Retry reloads 03_ingame with the theme and stage ids unchanged, since nothing here
        // modifies them.
        StartCoroutine(GameObject.Find("btnRetry").GetComponent<fxBtns>().TouchToLoadLevel("03_ingame", blackScreen));
    }
    public void BtnFacebook()
    {
        StartCoroutine(GameObject.Find("btnFacebook").GetComponent<fxBtns>().TouchToOpenUrl(gameConfig.UrlFacebook()));
    }
    public void BtnPay()
    {
        if (gameConfig.VerType() == "free")
            StartCoroutine(GameObject.Find("btnPay").GetComponent<fxBtns>().TouchToOpenUrl(gameConfig.UrlPay()));
        else if (gameConfig.VerType() == "pay")
            StartCoroutine(GameObject.Find("btnPay").GetComponent<fxBtns>().TouchToOpenUrl(gameConfig.Url47FindDifference()));
    }
    public void BtnGallery()
    {
        // Clears the new-gallery flag and records this scene as the previous one, so returning
        // here skips restarting the result music.
        userData.SetIsNewGallery(false);
        gameData.SetPreviousScene("04_result");
        StartCoroutine(GameObject.Find("btnGallery").GetComponent<fxBtns>().TouchToLoadLevel("07_gallery", blackScreen));
    }
    public void BtnAchievement()
    {
        // The achievement, rank and ad buttons pass a message name to the TouchToSendMessage
        // coroutine in fxBtns.
        StartCoroutine(GameObject.Find("btnAchievement").GetComponent<fxBtns>().TouchToSendMessage("ShowAchievement"));
    }
    public void BtnRank()
    {
        StartCoroutine(GameObject.Find("btnRank").GetComponent<fxBtns>().TouchToSendMessage("ShowRank"));
    }
    public void BtnAd()
    {
        StartCoroutine(GameObject.Find("btnAd").GetComponent<fxBtns>().TouchToSendMessage("ShowRewarded"));
    }
    //========
    public void GetADReward()
    {
        // Adds AdRewardValue item points, then re-runs SetUILabel so the count and its colour
        // update at once.
        userData.SetItemPointCount(userData.ItemPointCount() + gameConfig.AdRewardValue());
        SetUILabel();
    }
}
