/// <summary>
/// What GoogleMobileAdsManager reports to the caller of ShowInterstitial.
/// </summary>
public enum InterstitialEvent
{
    LOADED,
    FAILED,
    OPENED,
    CLOSED
}

/// <summary>
/// What GoogleMobileAdsManager reports to the caller of ShowRewardedVideo.
/// </summary>
public enum RewardedVideoEvent
{
    OPENED,
    REWARDED,
    CLOSED,
    FAILED
}
