// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), an ad service: a request
// fills with a blank ad unless the console player turned filling off, and every event reaches
// its handlers on the next frame. Nothing reaches the network.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    internal static class AdService
    {
        internal static bool fill = true;

        /// <summary>Runs the handler on the next frame, as the plug-in hands events to the game's thread.</summary>
        internal static void Later(Action action)
        {
            Host.Callbacks.Add(action);
        }

        /// <summary>The answer to a load on the next frame: a blank ad, or "No fill" while filling is off.</summary>
        internal static void Answer(Func<bool> dropped, Action loaded, Action<AdFailedToLoadEventArgs> failed)
        {
            bool fills = fill;
            Later(() =>
            {
                if (dropped()) return;
                if (fills) loaded();
                else failed(new AdFailedToLoadEventArgs { Message = "No fill" });
            });
        }

        internal static void Report(string what)
        {
            Debug.Log("[ads] " + what);
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
    }

    public enum AdPosition
    {
        Top = 0
    }

    public enum Gender
    {
        Female = 2
    }

    /// <summary>The blank ad has no size of its own.</summary>
    public class AdSize
    {
        AdSize()
        {
        }

        public static readonly AdSize Banner = new AdSize();
    }

    /// <summary>A blank ad fills whatever the request asks for, so the request keeps nothing.</summary>
    public class AdRequest
    {
        AdRequest()
        {
        }

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddExtra(string key, string value)
            {
                return this;
            }

            public Builder AddKeyword(string keyword)
            {
                return this;
            }

            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public Builder SetBirthday(DateTime birthday)
            {
                return this;
            }

            public Builder SetGender(Gender gender)
            {
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                return this;
            }

            public AdRequest Build()
            {
                return request;
            }
        }
    }

    public class BannerView
    {
        internal readonly string adUnitId;
        internal bool loaded;
        internal bool destroyedBanner;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        /// <summary>
        /// This stub never raises OnAdOpening, OnAdClosed or OnAdLeavingApplication for a banner,
        /// while the Google Mobile Ads plug-in raises them when the player taps the ad.
        /// </summary>
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// adSize and position are ignored in this stub; the plug-in sizes the banner and places it
        /// on screen by them.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            AdService.Answer(() => destroyedBanner, () =>
            {
                loaded = true;
                AdService.Report("banner loaded (" + adUnitId + ")");
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }, e => OnAdFailedToLoad?.Invoke(this, e));
        }

        public void Show()
        {
            AdService.Report("banner shown" + (loaded ? "" : " (nothing loaded yet)"));
        }

        public void Hide()
        {
            AdService.Report("banner hidden");
        }

        public void Destroy()
        {
            loaded = false;
            destroyedBanner = true;
            AdService.Report("banner destroyed");
        }
    }

    public class InterstitialAd
    {
        internal readonly string adUnitId;
        bool loaded;
        bool destroyedAd;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            AdService.Answer(() => destroyedAd, () =>
            {
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }, e => OnAdFailedToLoad?.Invoke(this, e));
        }

        public bool IsLoaded()
        {
            return loaded && !destroyedAd;
        }

        /// <summary>Opens the blank ad; it closes on a later frame. An ad is shown once.</summary>
        public void Show()
        {
            if (!IsLoaded()) return;
            loaded = false;
            AdService.Report("interstitial shown (" + adUnitId + ")");
            AdService.Later(() =>
            {
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                AdService.Later(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
            });
        }

        public void Destroy()
        {
            destroyedAd = true;
            loaded = false;
        }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        RewardBasedVideoAd()
        {
        }

        /// <summary>The one shared rewarded video object.</summary>
        public static RewardBasedVideoAd Instance
        {
            get { return instance ?? (instance = new RewardBasedVideoAd()); }
        }

        internal static void Forget()
        {
            instance = null;
        }

        /// <summary>
        /// adUnitId is ignored in this stub, unlike the plug-in, which loads the video from that ad
        /// unit.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            AdService.Answer(() => false, () =>
            {
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }, e => OnAdFailedToLoad?.Invoke(this, e));
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>Opens and starts the blank video, rewards the watcher, then closes, one frame apart.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            AdService.Report("rewarded video shown");
            AdService.Later(() =>
            {
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                OnAdStarted?.Invoke(this, EventArgs.Empty);
                AdService.Later(() =>
                {
                    // The reward here carries no type or amount; the plug-in's Reward holds both,
                    // as they were set up for the ad unit.
                    OnAdRewarded?.Invoke(this, new Reward());
                    AdService.Later(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
                });
            });
        }
    }
}
