/*
 * Shows the gallery unlock screen that the result screen loads after a theme's last stage is
 * cleared for the first time. It returns to the lobby after 20 seconds or when BtnLobby is called.
 * Awake fetches the shared components so that Start can use them.
 */
using UnityEngine;
using UnityEngine.UI;

public class resultGalleryController : MonoBehaviour {
    //ref
    userData userData;
    gameData gameData;
    sound sound;
    public Sprite spriteCongratulationKor;
    public Sprite spriteCongratulationEn;
    //local
    float timer;
	//========
    public void Awake()
    {
        userData = GameObject.Find("_var").GetComponent<userData>();
        gameData = GameObject.Find("_var").GetComponent<gameData>();
        sound = GameObject.Find("_sound").GetComponent<sound>();
        timer = 0f;
    }
	void Start () {
        sound.PlaySfxGalleryOpen();
        // The title uses PresentThemeId minus 1 because BtnNextStage advances the theme id before
        // loading this scene. The image is loaded from Resources using the id as it stands.
        GameObject.Find("uiLabelTitle").GetComponent<Text>().text = "" + gameData.ThemeName(gameData.PresentThemeId() - 1);
        GameObject.Find("themeImage").GetComponent<Image>().sprite = (Sprite)Resources.Load("stageTheme/theme_" + gameData.PresentThemeId(), typeof(Sprite));
	    // With any language other than korean or english, the comment text and the image keep
	    // whatever the scene already had.
	    if (userData.Language() == "korean")
	    {
	        GameObject.Find("uiTxtComment").GetComponent<Text>().text = "갤러리에 새로운 그림이\n추가되었습니다.\n\n새로운 테마가 열렸습니다.\n로비에서 새로운 테마의 스테이지\n도전하세요!";
	        GameObject.Find("txtImage_congratulation").GetComponent<Image>().sprite = spriteCongratulationKor;
	    }
        else if(userData.Language() == "english")
        {
            GameObject.Find("uiTxtComment").GetComponent<Text>().text = "A new illustration is now unlocked\nin the gallery.\n\nA new Theme opened.\nTry new theme on lobby";
            GameObject.Find("txtImage_congratulation").GetComponent<Image>().sprite = spriteCongratulationEn;
        }
	}
	void Update () {
        // The timer adds frame time since the scene loaded, so after 20 seconds without a button
        // press the lobby loads.
        timer += Time.deltaTime;
	    if (timer >= 20)
	    {
	        BtnLobby();
	    }
	}
    public void BtnLobby()
    {
        Application.LoadLevel("02_lobby");
    }
}
