/*
 * Signs the local user into Google Play Games once at startup and gates leaderboard and
 * achievement calls on the result. Awake activates the platform before Start authenticates, so the
 * Social calls go to Play Games, and the object survives scene loads so the login state persists.
 * Every public method silently does nothing until the asynchronous callback sets isLogin to 1.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;
using GooglePlayGames;

public class GooglePlayService : MonoBehaviour
{
    /// <summary>
    /// Starts at 0, so calls made before authentication completes are dropped rather than queued.
    /// </summary>
    int isLogin;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
    }

    // Start is called before the first frame update
    void Start()
    {
        Login();
    }


    //Ger Login Result 1 :: logined, 0 :: fail
    void Login()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                isLogin = 1; // 1 :: logined
            }
            else
            {
                isLogin = 0; // 0 :: fail
            }
        });
    }


    public void PostScore(int scoreValue)
    {
        if (isLogin == 1)
        {
            Social.ReportScore(scoreValue, GPGS.leaderboard__, (bool success) =>
            {
            });
        }
    }


    public void ShowLeaderboard()
    {
        if(isLogin == 1)
            PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGS.leaderboard__);
    }

    public void ShowAchievement()
    {
        if(isLogin == 1)
            Social.ShowAchievementsUI();
    }
    

    //r reportProgress
    public void OpenAchievement(string code)
    {
        if(isLogin == 1)
            Social.ReportProgress(code, 100.0f, (bool success) =>
            {
            });
    }
    

}
