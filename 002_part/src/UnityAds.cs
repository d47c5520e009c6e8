/*
 * Plays Unity Ads placements on request, doing nothing when a placement is not ready. Only the
 * rewarded placement reports back: its result callback grants the reward by messaging the active
 * scene's controller.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
 
public class UnityAds : MonoBehaviour
{
    public void ShowInterstitial()
    {
        // This show has no result callback, so an interstitial never triggers a reward.
        if (Advertisement.IsReady("video"))
            Advertisement.Show("video");
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // Without this callback the outcome would go unreported and no reward would be
            // granted.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            //광고 영상이 끝나면 HandleShowResult라는 함수를 실행시킴
            Advertisement.Show("rewardedVideo", options);
        }
    }
 
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // The reward goes to the loaded scene's controller; skipped or failed ads grant
                // nothing.
                GameObject.Find(SceneManager.GetActiveScene().name == "04_result" ? "_resultController" : "_mainController").SendMessage ("GetADReward");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
