/*
 * Wraps Unity Ads. When the platform supports ads, Start initializes with the Google Play ID in
 * test mode, as the true argument sets. Two static methods show an interstitial or the
 * rewardedVideo placement, but only when it is ready; otherwise they do nothing. A rewarded video
 * watched to the end triggers a replay through CharacterControl, while a skipped or failed one
 * only logs.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsScript : MonoBehaviour
{

    public string GooglePlayGameID ;
    public string AppleGameID ;
    // Use this for initialization
    void Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(GooglePlayGameID, true);
        }
    }

    public static void ShowUnityInterstitial()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }


    public static void ShowRewardedVideoAdUnity()
    {

        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // Only a fully watched rewarded video grants the replay.
                CharacterControl.Instance.ReplayGameAfterFail();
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
