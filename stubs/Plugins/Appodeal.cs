// Stand-in for the Appodeal ad wrapper (AppodealWrapper), an ad service: a blank banner and
// blank interstitials, each reported in the log, or "no fill" while the console player turned
// filling off (as the Google Mobile Ads stand-in does). Nothing reaches the network.
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;

public class AppodealWrapper : MonoBehaviour
{
    public static AppodealWrapper SharedWrapper;
    internal bool bannerShown;

    void Awake()
    {
        if (SharedWrapper != null && SharedWrapper != this)
        {
            Destroy(gameObject);
            return;
        }
        SharedWrapper = this;
        DontDestroyOnLoad(gameObject);
    }

    public IEnumerator LoadBanner()
    {
        Debug.Log("[appodeal] loading banner");
        yield return null;
        if (!AdService.fill)
        {
            Debug.Log("[appodeal] banner: no fill");
            yield break;
        }
        bannerShown = true;
        Debug.Log("[appodeal] banner shown");
    }

    public void HideBanner()
    {
        if (!bannerShown) return;
        bannerShown = false;
        Debug.Log("[appodeal] banner hidden");
    }

    public void ShowInterstitial()
    {
        Debug.Log(AdService.fill ? "[appodeal] interstitial shown" : "[appodeal] interstitial: no fill");
    }
}
