/*
 * Persistent singleton that wraps Google Mobile Ads banner, interstitial and reward-based video
 * ads. Awake keeps one copy alive across scene loads and initializes the SDK. Start wires the
 * rewarded-video events and preloads both full-screen formats, and a repeating AdCheck reloads
 * whichever format is not loaded. The isTesting flag picks test or live IDs, the Allow flags and
 * noAds gate requests, and a granted reward is passed on to the player and ad panel objects.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour
{
    public static AdManager instance;
    private BannerView bannerView;
    private InterstitialAd fullScreenAd;
    private RewardBasedVideoAd rewardAd;

    [Header("ads controller")]
    public bool noAds;
    public bool isTesting;
    public bool AllowInterstitialAds;
    public bool AllowRewardedAds;
    public bool AllowBannerAds;

    private string appID = "ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX";
    private string appID_test = "ca-app-pub-XXXXXXXXXXXXXXXX~YYYYYYYYYY";

    private string bannerID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX"; 
    private string bannerID_test = "ca-app-pub-3940256099942544/6300978111"; // Test ad

    private string fullScreenAdID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY"; // interstitial ad
    private string fullScreenAdID_test = "ca-app-pub-3940256099942544/1033173712"; // Test ad

    private string rewardAdID = "ca-app-pub-XXXXXXXXXXXXXXXX/ZZZZZZZZZZ"; // reward ad
    private string rewardAdID_test = "ca-app-pub-3940256099942544/5224354917"; // Test ad

    /// <summary>
    /// False from the moment a rewarded ad is shown until 90 seconds later; while false, no
    /// rewarded ad is requested or reported ready.
    /// </summary>
    bool rewardedcooledDown = true;

    #region init
    void Awake()
    {
        
        // A copy carried over from an earlier scene wins: the newly loaded duplicate removes its
        // whole GameObject and skips SDK initialization and event wiring.
        if (ExistsAnotherInstanceOfThisObject())
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        if (!isTesting)
            MobileAds.Initialize(appID);
        else
        {
            MobileAds.Initialize(appID_test);
        }

        //singleton

        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this);
        }

        // Start subscribes to events on this object, which works because Awake always runs before
        // Start.
        rewardAd = RewardBasedVideoAd.Instance;
    }

    void Start()
    {
        // Called when an ad request has successfully loaded.
        rewardAd.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardAd.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardAd.OnAdOpening += HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        rewardAd.OnAdStarted += HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        rewardAd.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardAd.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardAd.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

        RequestFullScreenAd();
        RequestRewardVideoAd();

        // First runs 30 seconds after Start, then every 30 seconds for as long as this object
        // lives.
        InvokeRepeating("AdCheck", 30, 30);
    }
    #endregion init

    #region Banner

    public void RequestBanner()
    {
        if (!AllowBannerAds)
        {
            return;
        }

        if (isTesting)
        {
            // This overwrites the field, so later calls keep using the test ID even if isTesting
            // is turned off afterwards.
            bannerID = bannerID_test;
        }

        // Create a 320x50 banner at the bottom of the screen.
        bannerView = new BannerView(bannerID, AdSize.Banner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
        bannerView.Show();
    }

    public void HideBanner()
    {
        bannerView.Hide();
    }

    #endregion

    #region User Generated Rewarded ads

    public void RequestRewardVideoAd() // request an rewared ad, invoke this when ad is shown
    {
        
        if (!AllowRewardedAds || !rewardedcooledDown)
        {

            return;
        }

        // A loaded ad is already waiting, so another load is not started.
        if (IsRewardedVideoReady())
        {
            return;
        }

        AdRequest request = new AdRequest.Builder().Build();
        if (!isTesting)
        {
            rewardAd.LoadAd(request, rewardAdID);
        }
        else
        {
            rewardAd.LoadAd(request, rewardAdID_test);
        }
    }

    public bool IsRewardedVideoReady() 
    {
        if (rewardAd.IsLoaded() && rewardedcooledDown)
        {
            return true;
        }

        else
        {
            return false;
        }
    }

    public void ShowRewardedAd()
    {
        if (!AllowRewardedAds)
        {
            return;
        }

        // Example: after a show, the reload from the close handler is skipped. AdCheck keeps
        // retrying every 30 seconds, and the first request that gets through is the next tick
        // after RewardedAdCooldown runs at 90 seconds.
        rewardedcooledDown = false;
        rewardAd.Show();
        Invoke("RewardedAdCooldown", 90f);
    }

    void RewardedAdCooldown()
    {
        rewardedcooledDown = true;
    }

    #endregion

    #region FullScreen ads

    void AdCheck()
    {

        // A failed load leaves the ad unloaded, so this also retries after load failures.
        if (!rewardAd.IsLoaded() && AllowRewardedAds)
        {
            RequestRewardVideoAd();
        }

        if ((fullScreenAd == null || !fullScreenAd.IsLoaded()) && AllowInterstitialAds)
        {
            RequestFullScreenAd();
        }
    }

    public void RequestFullScreenAd() // request an fullscreen
    {
        if (!AllowInterstitialAds || noAds)
        {
            return;
        }

        if (isTesting)
        {
            fullScreenAdID = fullScreenAdID_test;
        }
        Debug.Log("interstitial was requested!");
        // Each request builds a fresh InterstitialAd, so the previous one is released before it is
        // replaced.
        if (fullScreenAd != null) fullScreenAd.Destroy();
        fullScreenAd = new InterstitialAd(fullScreenAdID);
        AdRequest request = new AdRequest.Builder().Build();
        fullScreenAd.LoadAd(request);
    }

    public void ShowFullScreenAd()
    {
        if (!AllowInterstitialAds || noAds)
        {
            return;
        }

        // The counter lives in PlayerPrefs and so carries across sessions. Starting from 0, the
        // first eleven calls only count (stored values 0 to 10). From the twelfth call on, when
        // the stored value is 11, a loaded ad is shown; if none is loaded, a reload is started
        // instead.
        if (PlayerPrefs.GetInt("ad_requests_interstitial", 0) > 10)
        {
            if (fullScreenAd.IsLoaded())
            {
                fullScreenAd.Show();
            }
            else
            {
                Debug.Log("Full screen ad not loaded!");
                RequestFullScreenAd();
            }
        }

        // Incremented on every call that passes the gate above, whether or not an ad was shown.
        PlayerPrefs.SetInt("ad_requests_interstitial", PlayerPrefs.GetInt("ad_requests_interstitial", 0) + 1);
    }

    #endregion

    bool ExistsAnotherInstanceOfThisObject()
    {
        // Object.FindObjectsOfType<T>: Returns a list of all loaded objects of Type type.
        // so it can be slow it uses reflection but here it is used only once in Awake() so no problemo

        bool existsAnother = false;
        // Finds only active loaded objects, including the one kept across scenes by
        // DontDestroyOnLoad.
        var objs = FindObjectsOfType<AdManager>();
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i] == this)
            {
                continue;
            }

            if (objs[i] != this)
            {
                existsAnother = true;
            }
        }

        return existsAnother;
    }

    #region callbacks

    #region Rewarded ad callbacks
    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
            + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
        // Queues the next rewarded ad. During the cooldown started by ShowRewardedAd this returns
        // early, and AdCheck does the reload later.
        RequestRewardVideoAd();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        RewardWasSuccessfull();
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }
    #endregion Rewarded ad callbacks

    #region user callback methods

    /// <summary>
    /// Runs on a reward event and looks up a playerController and an ADpanel by type each time, so
    /// both must exist in the loaded scenes when the reward arrives.
    /// </summary>
    void RewardWasSuccessfull()
    {
        FindObjectOfType<playerController>().ActivateSecondHook();

        FindObjectOfType<ADpanel>()._SkipTheAd(false);
    }

    #endregion user callback methods


    #endregion callbacks
}
