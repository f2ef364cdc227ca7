using UnityEngine;
using UnityEngine.Advertisements;

public class AdvertManager : MonoBehaviour
{
    private string AdiD;
    private string AdPaidiD;

    [SerializeField]
    private bool testMode;

    public bool bPayReward = false;

    // Initialize variables:
    [SerializeField]
    private string androidGameId = "YOUR_ANDROID_GAME_ID";
    [SerializeField]
    private string iosGameId = "YOUR_IOS_GAME_ID";


    private string androidAd = "video";
    private string androidAdPaid = "rewardedVideo";

    private string iosAd = "video";
    private string iosAdPaid = "rewardedVideo";

    public void doStartSetup()
    {
        string gameId = null;
#if UNITY_ANDROID
        gameId = androidGameId;

        AdiD = androidAd;
        AdPaidiD = androidAdPaid;
#elif UNITY_IOS
        gameId = iosGameId;

        AdiD = iosAd;
        AdPaidiD = iosAdPaid;
#else
        return;
#endif

        if (Advertisement.isSupported)
        {
            if (!Advertisement.isInitialized)
                Advertisement.Initialize(gameId, testMode);
        }

    }

    public bool isUnityAdShowing()
    {
        return Advertisement.isShowing;
    }

    public void ShowUnityAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show(AdiD);
        }
    }

    // Implement a function for showing a rewarded video ad:
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady(AdPaidiD))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(AdPaidiD, options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                bPayReward = true;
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
