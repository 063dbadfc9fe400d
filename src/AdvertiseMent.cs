/*
 * Drives Google Mobile Ads for the scene: a top banner and a full-screen interstitial. Start
 * requests an interstitial unless the PlayerPrefs key "adsremoved" is 1. RequestBanner builds the
 * banner, keeps it in a static field shared by every instance, and writes "showads" and
 * "isStartBads" to PlayerPrefs. showSimpleVideo shows a loaded interstitial; otherwise it requests
 * one and polls checkloaded once a second, re-requesting after a load failure, until the ad can be
 * shown.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;



public class AdvertiseMent : MonoBehaviour {

	AdRequest request;
	AdRequest request1;
	InterstitialAd interstitial;


	/// <summary>
	/// Static, so hideBanner and ShowBanner on any instance act on the banner last made by
	/// RequestBanner.
	/// </summary>
	public static BannerView bannerView;
		public string appId;
	public string zoneId;
	public string appIdA;
	public string zoneIdA;
	private string appVersion = "1.0";
	private RewardBasedVideoAd rewardBasedVideo;
	/// <summary>
	/// The flag is cleared at each request and set by that request's load-failure handler, which is
	/// how checkloaded tells a failed load from one still in progress.
	/// </summary>
	private bool interstitialFailed;

	public bool bannerHide;

	void Start () {

		// GetInt returns 0 when the key is absent, so ads run until the key is set to 1.
		if (PlayerPrefs.GetInt ("adsremoved") != 1) {
			Debug.Log("Bstart");
	
			// RequestBanner sets "showads" to "yes", so this branch depends on whether a banner
			// was requested earlier.
			if(PlayerPrefs.GetString("showads") == "yes")
			{
				Debug.Log("B1u");
				if(bannerView != null)
				{
					Debug.Log("B2u");
				}
				else
				{
					Debug.Log("B3u");
				}
				if(interstitial==null)
				{
					Debug.Log("B4u");
					RequestInterstitialVideos();
				}
		
				
			}
			else
			{
				Debug.Log("B2ef");

				RequestInterstitialVideos();
			}

		}

	}

	public void hideBanner()
	{
		if (bannerView != null) {
		
			bannerView.Hide();		
		} else {
			// bannerView is already null here, so only the "isStartBads" flag changes.
			PlayerPrefs.SetInt ("isStartBads", 0);
			bannerView = null;		
		}
	}

	public void ShowBanner()
	{
		if (bannerView != null) {
			bannerView.Show();	
		}
	}

	public void showSimpleVideo()
	{if (PlayerPrefs.GetInt ("adsremoved", 0) == 0) {
			// This relies on an interstitial already being created, for example by Start.
			if(interstitial.IsLoaded())
			{
				Debug.Log("Simple Video Calling");
				interstitial.Show();
			}
			else
			{
				RequestInterstitialVideos();
				// Cancelling first keeps a single poll running on repeated calls; the poll starts
				// after 1 second and then repeats every second.
				CancelInvoke("checkloaded");
				InvokeRepeating("checkloaded",1f,1f);
			}
		}
	}

	void checkloaded()
	{
		if(interstitial.IsLoaded())
		{
			Debug.Log("Simple Video Calling InvokeRepeat");
			interstitial.Show();
			CancelInvoke("checkloaded");
		}
		else if(interstitialFailed)
		{
			// Only a failed load is asked again; one still loading is left to finish.
			RequestInterstitialVideos();
		}
	}
	private void RequestInterstitialVideos() {
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		// The old ad is destroyed before being replaced, so only one interstitial is held at a
		// time.
		if (interstitial != null) {
			interstitial.Destroy();
		}
		interstitial = new InterstitialAd (adUnitId);
		// The flag is reset before subscribing, so it reflects only this request.
		interstitialFailed = false;
		interstitial.OnAdFailedToLoad += (sender, args) => interstitialFailed = true;
		request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);

					Debug.Log(adUnitId);
	}

	public void OnRewardButtonClick(){
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		if (rewardBasedVideo.IsLoaded()) {
			Debug.Log("Tapped Reward Video");
		}
	}





	void Update () {
	
	}

	public  void RequestBanner()
	{



		string adUnitId = "ca-app-pub-0000000000000000/1111111111";

							if (bannerView != null) {
								bannerView.Destroy();
							}
							// This replaces any earlier banner with a standard-size banner at the
							// top of the screen.
							bannerView = new BannerView (adUnitId, AdSize.Banner, AdPosition.Top);
						bannerView.OnAdLoaded += HandleAdLoaded;
						bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
						bannerView.OnAdOpening += HandleAdOpened;
						bannerView.OnAdClosed += HandleAdClosing;
						// OnAdClosed has two handlers, and both run when the ad closes.
						bannerView.OnAdClosed += HandleAdClosed;
						bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
						bannerView.LoadAd (createAdRequest ());
				PlayerPrefs.SetString ("showads", "yes");
				PlayerPrefs.SetInt ("isStartBads", 1);

	}

	/// <summary>
	/// Builds the banner's request with test devices, a keyword, targeting values and one extra
	/// parameter.
	/// </summary>
	private AdRequest createAdRequest() {
		// Request test ads on devices you specify. Your test device ID is printed to the console when
		// an ad request is made. GoogleMobileAds sample device IDs are hashed.
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")  // My test device.
				.AddKeyword("game")
				.SetGender(Gender.Female)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();
	}

	public  void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	public  void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: "
		                    + args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");

	}
	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");

	}
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");

	}
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");

	}





}
