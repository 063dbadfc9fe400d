/*
 * Keeps one Google Mobile Ads manager alive across scenes and drives banner, interstitial and
 * rewarded video ads through the plugin. Callers use ShowBanner, ShowInterstitial or
 * ShowRewardedVideo. When no ad is loaded yet, the Show methods set a show-when-loaded flag and
 * start a request, and the plugin's loaded event then displays the ad. Interstitial and rewarded
 * events go to one stored callback per ad type, which each Show call replaces. Only rewarded video
 * retries failed loads, up to loadAttempts requests counted from the last ShowRewardedVideo call.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class GoogleMobileAdsManager : MonoBehaviour {
    [Tooltip("The number of times reloading an ad will be attempted if it fails to load")]
    public int loadAttempts;

    /// <summary>
    /// Counts failed rewarded loads since the last ShowRewardedVideo;
    /// HandleRewardBasedVideoFailedToLoad compares it against loadAttempts.
    /// </summary>
    private int currentLoadAttempts;

    private BannerView bannerView;

    private InterstitialAd interstitial;

    private RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// RewardBasedVideoAd.Instance is one shared object, so its handlers are added only once;
    /// adding them on every request would run each handler once per past request.
    /// </summary>
    private bool rewardBasedEventHandlersSet = false;

    /// <summary>
    /// Set by a Show call that found no loaded ad; the loaded handler shows the ad if this is set
    /// and then clears it, so a plain preload never appears on screen.
    /// </summary>
    private bool showRewardedVideoWhenLoaded = false;

    private bool showInterstitialWhenLoaded = false;

    /// <summary>
    /// Holds one listener per ad type: a later Show call replaces the earlier caller's callback.
    /// </summary>
    private Action<InterstitialEvent> interstitialCallback;

    private Action<RewardedVideoEvent> rewardedVideoCallback;

    public string IOSBannerAdUnitID = string.Empty;

    public string IOSInterstitialAdUnitID = string.Empty;

    public string IOSRewardedVideoAdUnitID = string.Empty;

    public string AndroidBannerAdUnitID = string.Empty;

    public string AndroidInterstitialAdUnitID = string.Empty;

    public string AndroidRewardedVideoAdUnitID = string.Empty;

    public static GoogleMobileAdsManager Instance;

    /// <summary>
    /// The first instance survives scene loads, and the GameObject of any later copy is destroyed,
    /// so Instance refers to the surviving manager.
    /// </summary>
    void Awake() {
        if (Instance != null && Instance != this) {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Call this method to load the banner ad
    /// </summary>
    public void RequestBanner() {
        string adUnitID = AndroidBannerAdUnitID;
        adUnitID = "YOUR_BANNER_AD_UNIT_ID";
        
        // Each call destroys the old BannerView, if any, and builds a new one.
        DestroyBanner();
        bannerView = new BannerView(adUnitID, AdSize.Banner, AdPosition.Top);
        
        Debug.Log("bannerad************");

        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += OnBannerAdFailedToLoad;

        // Called when an ad is loaded.
        bannerView.OnAdLoaded += OnBannerAdLoaded;

        AdRequest request = new AdRequest.Builder()
                                        .Build();
        // OnBannerAdLoaded shows the banner, so a request alone puts it on screen once the load
        // succeeds.
        bannerView.LoadAd(request);
    }

    public void ShowBanner()
    {
        if (bannerView != null)
        {
            bannerView.Show();
        }
        else
        {
            // RequestBanner assigns bannerView before returning, so Show runs on the new view
            // while its ad is still loading.
            RequestBanner();
            bannerView.Show();
        }
    }

    /// <summary>
    /// Hides without destroying, so a later ShowBanner reuses the same view; does nothing when no
    /// banner exists.
    /// </summary>
    public void HideBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }
    public void DestroyBanner()
    {
        // Clearing the field makes the next ShowBanner request a new banner.
        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView = null;
        }
    }

    /// <summary>
    /// Banner failures are only logged, with no retry and no callback.
    /// </summary>
    private void OnBannerAdFailedToLoad(object sender, AdFailedToLoadEventArgs e) {
        Debug.Log("Banner failed to load: " + e.Message);
    }

    private void OnBannerAdLoaded(object sender, EventArgs e)
    {
        bannerView.Show();
    }

    /// <summary>
    /// Loads the interstitial ad
    /// </summary>
    public void RequestInterstitial() {
        
        string adUnitID = AndroidInterstitialAdUnitID;
        adUnitID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        // A new InterstitialAd is built per request; the previous one, closed, failed or still
        // loading, is destroyed first.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        // Handlers are attached to each new object, so no set-once flag is needed, unlike the
        // shared rewarded video object.
        interstitial = new InterstitialAd(adUnitID);

        // Called when an ad request has successfully loaded.
        interstitial.OnAdLoaded += HandleInterstitialAdLoaded;

        // Called when an ad request failed to load.
        interstitial.OnAdFailedToLoad += HandleInterstitialAdFailedToLoad;

        // Called when the interstitial ad is closed.
        interstitial.OnAdClosed += HandleInterstitialClosed;

        // Called when the interstitial ad is opened.
        interstitial.OnAdOpening += HandleInterstitialOpened;
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder()
                                        .Build();
        interstitial.LoadAd(request);
    }

    void HandleInterstitialAdLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialLoaded");
        // The IsLoaded check guards the pending show; the flag is cleared either way, so the next
        // load stays hidden unless ShowInterstitial asks again.
        if (showInterstitialWhenLoaded && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        showInterstitialWhenLoaded = false;

        if (interstitialCallback != null)
        {
            interstitialCallback(InterstitialEvent.LOADED);
        }
    }

    /// <summary>
    /// Interstitial loads are not retried; the caller gets FAILED after the first failure.
    /// </summary>
    void HandleInterstitialAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("HandleInterstitialFailedToLoad: " + args.Message);
        if (interstitialCallback != null)
        {
            interstitialCallback(InterstitialEvent.FAILED);
        }
    }

    void HandleInterstitialClosed(object sender, EventArgs args)
    {
        // The shown interstitial is destroyed once closed, before the caller hears CLOSED.
        interstitial.Destroy();
        if (interstitialCallback != null)
        {
            interstitialCallback(InterstitialEvent.CLOSED);
        }
    }

    void HandleInterstitialOpened(object sender, EventArgs e)
    {
        Debug.Log("HandleInterstitialOpened ");
        if (interstitialCallback != null)
        {
            interstitialCallback(InterstitialEvent.OPENED);
        }
    }

    /// <summary>
    /// OnComplete is stored first so events from the load started below reach it; a loaded
    /// interstitial is shown at once, otherwise one is requested and shown from
    /// HandleInterstitialAdLoaded.
    /// </summary>
    public void ShowInterstitial(Action<InterstitialEvent> OnComplete)
    {
        interstitialCallback = OnComplete;
        if (interstitial == null || !interstitial.IsLoaded())
        {
            Debug.Log("Video not ready, show video");
            showInterstitialWhenLoaded = true;
            RequestInterstitial();
        }
        else
        {
            interstitial.Show();
            showInterstitialWhenLoaded = false;
        }
    }

    

    /// <summary>
    /// Loads the reward based video ask
    /// </summary>
    public void RequestRewardBasedVideoAd () {
        string adUnitID = AndroidRewardedVideoAdUnitID;
        adUnitID = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";
		rewardBasedVideo = RewardBasedVideoAd.Instance;

        if (!rewardBasedEventHandlersSet) {
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;

            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;

			rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;

			rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;

			rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;

            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;

			rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

			rewardBasedEventHandlersSet = true;
		}

        AdRequest request = new AdRequest.Builder()
                                            .Build();
        rewardBasedVideo.LoadAd(request, adUnitID);
    }

    void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoLoaded");
        if (showRewardedVideoWhenLoaded && rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        showRewardedVideoWhenLoaded = false;
    }

    void HandleRewardBasedVideoFailedToLoad(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoFailedToLoad");
        // With loadAttempts = 3, the first failure makes the count 1 and retries, the second makes
        // 2 and retries, the third makes 3, which is not below 3, so FAILED is reported after
        // three loads in all; with loadAttempts 0 or 1 the first failure reports FAILED.
        currentLoadAttempts++;
        if (currentLoadAttempts < loadAttempts)
        {
            RequestRewardBasedVideoAd();
        }
        else
        {
            if (rewardedVideoCallback != null)
            {
                rewardedVideoCallback(RewardedVideoEvent.FAILED);
            }
        }
    }

    void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoOpened");
        if (rewardedVideoCallback != null)
        {
            rewardedVideoCallback(RewardedVideoEvent.OPENED);
        }
    }

    /// <summary>
    /// Start and leave-application events are only logged and never reach rewardedVideoCallback.
    /// </summary>
    void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoStarted");
    }

    void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        Debug.Log("HandleRewardBasedVideoRewarded");
        // Dropping the reference after a reward sends the next ShowRewardedVideo down the request
        // path to load a new video.
        rewardBasedVideo = null;
        if (rewardedVideoCallback != null)
        {
            rewardedVideoCallback(RewardedVideoEvent.REWARDED);
        }
    }

    void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoClosed");
        if (rewardedVideoCallback != null)
        {
            rewardedVideoCallback(RewardedVideoEvent.CLOSED);
        }
    }

    void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoLeftApplication");
    }

    /// <summary>
    /// Each call replaces the callback and resets the retry count; a loaded video is shown at once,
    /// otherwise one is requested and shown from HandleRewardBasedVideoLoaded.
    /// </summary>
    public void ShowRewardedVideo(Action<RewardedVideoEvent> OnStatusChanged)
    {
        rewardedVideoCallback = OnStatusChanged;
        currentLoadAttempts = 0;
        if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded())
        {
            Debug.Log("Video already ready, show video");
            rewardBasedVideo.Show();
            showRewardedVideoWhenLoaded = false;
        }
        else
        {
            Debug.Log("Video not ready, show video");
            showRewardedVideoWhenLoaded = true;
            RequestRewardBasedVideoAd();
        }
    }
}
