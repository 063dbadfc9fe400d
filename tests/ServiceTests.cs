/*
 * Checks the game's side services through the same command session: social sign-in, sharing and
 * score posts with their point rewards, banners and full-screen ads through two ad wrappers,
 * saving and sharing the app icon, touch gestures, microphone blow detection and a few per-frame
 * behaviours. Commands set the sign-in account, whether ads fill and the microphone level. The
 * tests then read PlayerPrefs, the files written under the run's data folder, the printed log, and
 * static state exposed by FB and the ad wrappers.
 */
using System.IO;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;

/// <summary>Facebook, ads, icon sharing, touch gestures, blow detection and the small behaviours, and the rules they rest on.</summary>
public class ServiceTests
{
    /// <summary>
    /// An account command gives the next sign-in an id, a first and last name and an email. account
    /// none makes the sign-in come back cancelled.
    /// </summary>
    const string Account = "account 42 Ada Lovelace ada@example.com";

    [Fact]
    public void LoginFetchesTheProfileSavesItAndRewardsTheFirstLoginOnly()
    {
        Play play = new Play();
        // Four frames let the sign-in and the profile fetch finish.
        play.Do(Account, "call Facebookconnect.fblogin", "frames 4");
        // The first name goes to USERNAME and the email to User_Email. FbDone becomes 2, 10 points
        // are given, and a JSON line holding the email is added to online-database.jsonl.
        Assert.Equal("Ada", PlayerPrefs.GetString("USERNAME"));
        Assert.Equal("ada@example.com", PlayerPrefs.GetString("User_Email"));
        Assert.Equal(2, Play.Pref("FbDone"));
        Assert.Equal(10, Play.Pref("CurrentCheat"));
        Assert.Contains("fb login hidden", play.Do("state"));
        string records = File.ReadAllText(Path.Combine(play.DataFolder, "online-database.jsonl"));
        Assert.Contains("\"email\":\"ada@example.com\"", records);

        // A second account and a cancelled sign-in change nothing that was saved, so the first
        // email stays.
        play.Do("account 43 Bob Smith bob@example.com", "call Facebookconnect.fblogin", "frames 4", "account none", "call Facebookconnect.fblogin", "frames 4");
        Assert.Equal("ada@example.com", PlayerPrefs.GetString("User_Email"));
        Assert.DoesNotContain("Exception:", play.Log);

        // After a restart the saved email is loaded into the instance, and signing in again gives
        // no second reward.
        play.Restart();
        Assert.Equal("ada@example.com", Facebookconnect.fbConnenctInstance.emailid);
        Assert.Contains("fb login hidden", play.Do("state"));
        play.Do(Account, "call Facebookconnect.fblogin", "frames 4");
        Assert.Equal(10, Play.Pref("CurrentCheat"));
    }

    [Fact]
    public void CancelledLoginSavesNothing()
    {
        Play play = new Play();
        play.Do("account none", "call Facebookconnect.fblogin", "frames 4");
        Assert.False(FB.IsLoggedIn);
        // GetInt returns the fallback 3 for a missing key, so a result of 3 shows that no other
        // FbDone value was saved.
        Assert.Equal(3, PlayerPrefs.GetInt("FbDone", 3));
        Assert.Equal(0, Play.Pref("CurrentCheat"));
        Assert.Contains("fb login shown", play.Do("state"));
    }

    /// <summary>
    /// The 12 points are 10 for the sign-in and 2 for the share.
    /// </summary>
    [Theory]
    [InlineData(Account, "ada@example.com")]
    [InlineData("account 42 Ada Lovelace", "")] // no email: it is saved empty, and the sign-in still completes
    public void ShareBegunSignedOutResumesAfterSignInAndRewardsOnce(string account, string email)
    {
        Play play = new Play();
        string shared = play.Do(account, "call Facebookconnect.ShareOnFB", "frames 4");
        Assert.Contains("[dialog] Image: Shared Successfully!", shared);
        Assert.Equal(12, Play.Pref("CurrentCheat"));
        Assert.Equal(2, Play.Pref("FbDone"));
        Assert.Contains("\"email\":\"" + email + "\"", File.ReadAllText(Path.Combine(play.DataFolder, "online-database.jsonl")));
        // A second share uploads again, making two photos, but gives no more points.
        play.Do("call Facebookconnect.ShareOnFB", "frames 2");
        Assert.Equal(12, Play.Pref("CurrentCheat"));
        Assert.Equal(2, FB.photos.Count);
        Assert.True(new FileInfo(FB.photos[0]).Length > 0);
        Assert.DoesNotContain("Exception:", play.Log);
    }

    [Fact]
    public void ScorePostAndScreenshotShareUploadAndRewardOnce()
    {
        Play play = new Play();
        play.Do(Account, "call Facebookconnect.fblogin", "frames 4");
        // Two score posts add 5 points only once, taking 10 to 15. With the screenshot share,
        // three photos are uploaded in all.
        play.Do("call Facebookconnect.PostScoreOnFB", "frames 2", "call Facebookconnect.PostScoreOnFB", "frames 2");
        Assert.Equal(15, Play.Pref("CurrentCheat"));
        Assert.Contains("[dialog] IQ: Shared Successfully!", play.Do("call Facebookconnect.ShareScoreOnFB", "frames 2"));
        Assert.Equal(3, FB.photos.Count);
    }

    [Fact]
    public void BannerLoadsUntilAdsAreRemoved()
    {
        Play play = Play.AtLevel(24);
        // The banner loads on the first frame. Once adsremoved is set it hides on the next frame
        // and stays off after a reload.
        play.Do("frames 1");
        Assert.True(AppodealWrapper.SharedWrapper.bannerShown);
        PlayerPrefs.SetInt("adsremoved", 1);
        Assert.Contains("[appodeal] banner hidden", play.Do("frames 1"));
        play.Do("load GamePlay");
        Assert.False(AppodealWrapper.SharedWrapper.bannerShown);

        play = new Play();
        // When ads don't fill, the banner reports no fill and never shows.
        Assert.Contains("[appodeal] banner: no fill", play.Do("adfill off", "load GamePlay", "frames 1"));
        Assert.False(AppodealWrapper.SharedWrapper.bannerShown);
    }

    [Fact]
    public void AdsManagerReportsInterstitialAndRewardedVideoEvents()
    {
        Play play = new Play();
        play.Do("call GoogleMobileAdsManager.DestroyBanner");
        // The interstitial's events come in order: loaded, opened, then closed. The rewarded video
        // reports opened before rewarded.
        string interstitial = play.Do("call GoogleMobileAdsManager.ShowInterstitial", "frames 3");
        Assert.Contains("callback: LOADED", interstitial);
        Assert.True(interstitial.IndexOf("callback: OPENED") < interstitial.IndexOf("callback: CLOSED"));

        string video = play.Do("call GoogleMobileAdsManager.ShowRewardedVideo", "frames 4");
        Assert.True(video.IndexOf("callback: OPENED") < video.IndexOf("callback: REWARDED"));
        Assert.Contains("callback: CLOSED", video);

        // Each banner call prints its own line, and showing the banner after destroying it loads a
        // new one on the next frame.
        Assert.Contains("[ads] banner shown", play.Do("call GoogleMobileAdsManager.ShowBanner"));
        Assert.Contains("[ads] banner hidden", play.Do("call GoogleMobileAdsManager.HideBanner"));
        Assert.Contains("[ads] banner destroyed", play.Do("call GoogleMobileAdsManager.DestroyBanner"));
        Assert.Contains("[ads] banner loaded", play.Do("call GoogleMobileAdsManager.ShowBanner", "frames 1"));
        Assert.DoesNotContain("Exception:", play.Log);
    }

    [Fact]
    public void RewardedVideoRetriesLoadAttemptsTimesBeforeFailed()
    {
        Play play = new Play();
        string failed = play.Do("adfill off", "call GoogleMobileAdsManager.ShowRewardedVideo", "frames 5");
        // Splitting on a string gives one more part than it has occurrences. Here that means three
        // failed loads, then a single FAILED callback.
        Assert.Equal(3, failed.Split("HandleRewardBasedVideoFailedToLoad").Length - 1);
        Assert.Equal(1, failed.Split("callback: FAILED").Length - 1);
    }

    [Fact]
    public void AdvertiseMentShowsItsInterstitialOnceLoadedAndHandlesItsBanner()
    {
        Play play = new Play();
        // Without fill the video waits. Once fill returns, a repeating check shows it, and the
        // check stops after it has shown.
        play.Do("adfill off", "add AdvertiseMent", "call AdvertiseMent.showSimpleVideo", "seconds 2");
        Assert.Contains("Simple Video Calling InvokeRepeat", play.Do("adfill on", "seconds 2.1"));
        Assert.DoesNotContain("Simple Video Calling", play.Do("seconds 2"));

        // A banner request reports the loaded event on the next frame.
        Assert.Contains("HandleAdLoaded event received.", play.Do("call AdvertiseMent.RequestBanner", "frames 1"));
        Assert.Contains("[ads] banner hidden", play.Do("call AdvertiseMent.hideBanner"));
        play.Do("call AdvertiseMent.OnRewardButtonClick");
        Assert.DoesNotContain("Exception:", play.Log);
    }

    [Fact]
    public void IconIsSavedAndShared()
    {
        Play play = new Play();
        play.Do("add ShareIcon", "frames 1");
        string icon = Path.Combine(play.DataFolder, "SavedIcon.png");
        // Pixels are compared after decoding to RGBA, so the saved icon matches the bundled image
        // even when the PNG bytes differ.
        Assert.Equal(Pixels(Path.Combine(System.AppContext.BaseDirectory, "Resources", "TUG-512.png")), Pixels(icon));
        Assert.Contains("[share] shared " + icon, play.Do("call ShareIcon.ClickToShareIcon"));
    }

    [Fact]
    public void TwoFingerTapsRecolourAndWindowsDragToTheFront()
    {
        Play play = new Play();
        play.Do("add TwoTapMe", "add TwoDoubleTapMe");
        Color white = new Color(1f, 1f, 1f, 1f);
        // The double-tap object stays white after one two-finger tap and changes colour on the
        // second.
        play.Do("touch TwoDoubleTapMe 10 10 30 10", "lift");
        Assert.Equal(white, Colour("TwoDoubleTapMe"));
        play.Do("touch TwoDoubleTapMe 10 10 30 10", "lift");
        Assert.NotEqual(white, Colour("TwoDoubleTapMe"));
        // The single-tap object changes colour on the first two-finger tap, and a second tap
        // leaves that colour.
        play.Do("touch TwoTapMe 10 10 30 10", "lift");
        Color tapped = Colour("TwoTapMe");
        Assert.NotEqual(white, tapped);
        play.Do("touch TwoTapMe 10 10 30 10", "lift");
        Assert.Equal(tapped, Colour("TwoTapMe"));

        // Two windows are made under UI. With compatibility on, a two-finger drag doesn't move the
        // first window.
        play.Do("add ETWindow ui", "add ETWindow ui", "add UICompatibility", "call UICompatibility.SetCompatibility on");
        Transform ui = GameObject.Find("UI").transform, first = ui.GetChild(0);
        play.Do("touch UI/0 100 100", "fingers 50 20 2", "lift");
        Assert.Equal(Vector3.zero, first.position);
        // With compatibility off the drag moves the window by 50 and 20 and makes it the last
        // child, drawn in front.
        play.Do("call UICompatibility.SetCompatibility off", "touch UI/0 100 100", "fingers 50 20 2", "lift");
        Assert.Equal(new Vector3(50f, 20f, 0f), first.position);
        Assert.Equal(first, ui.GetChild(1));

        // At level 111 a drag brings the window to the front without moving it. After
        // OnRightFingerDown the same drag, naming the window by its new last index, moves it 80
        // down.
        play = Play.AtLevel(111);
        GameObject window = Session.Resolve("level/1");
        float top = window.transform.position.y;
        play.Do("drag level/1 0 -80 2");
        int last = window.transform.parent.childCount - 1;
        Assert.Equal(window.transform, window.transform.parent.GetChild(last));
        Assert.Equal(top, window.transform.position.y);
        play.Do("call GameplaySix.OnRightFingerDown", "drag level/" + last + " 0 -80 2");
        Assert.Equal(top - 80f, window.transform.position.y);
    }

    static byte[] Pixels(string png)
    {
        // StbImageSharp decodes to four bytes per pixel: red, green, blue and alpha.
        return StbImageSharp.ImageResult.FromMemory(File.ReadAllBytes(png), StbImageSharp.ColorComponents.RedGreenBlueAlpha).Data;
    }

    static Color Colour(string name)
    {
        return GameObject.Find(name).GetComponent<Renderer>().material.color;
    }

    [Fact]
    public void LoudMicrophoneIsDetectedAsABlow()
    {
        Play play = new Play();
        // A quiet microphone at 0.1 never reports success.
        Assert.DoesNotContain("success", play.Do("add BlowEvent", "mic 0.1", "seconds 2"));
        // Each 1 s cycle plays back its half second of recording: about 28 frames of a second hear the blow.
        play.Do("mic 0.9", "seconds 1");
        // Over two seconds that comes to about 56 successes, and the range allows a few either
        // way.
        Assert.InRange(play.Do("seconds 2").Split("success").Length - 1, 54, 60);
    }

    [Fact]
    public void SmallBehavioursRunEachFrame()
    {
        Play play = new Play();
        // Rotate turns the object about a hundred degrees around y in one second.
        play.Do("add Rotate", "seconds 1");
        Assert.InRange(GameObject.Find("Rotate").transform.eulerAngles.y, 99f, 103f);

        // CreditsRoll scrolls down a little from the top position of 1 in ten frames.
        play.Do("add CreditsRoll", "frames 10");
        Assert.InRange(GameObject.Find("CreditsRoll").GetComponent<CreditsRoll>().cr.verticalNormalizedPosition, 0.98f, 0.995f);

        // PlayAudio starts the first child of the AudioSource object and leaves it unpaused.
        play.Do("add LoadingPopUp", "call LoadingPopUp.PlayAudio");
        AudioSource loading = GameObject.Find("AudioSource").transform.GetChild(0).GetComponent<AudioSource>();
        Assert.True(loading.isPlaying && !loading.paused);

        // FbShareTextHandel destroys its own object within about two seconds.
        play.Do("add FbShareTextHandel", "seconds 2.1");
        Assert.Null(GameObject.Find("FbShareTextHandel"));
    }
}
