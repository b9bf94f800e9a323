// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad is served here. Each call is
// written to the log; a requested ad loads at once, a shown one is used up, and a shown rewarded
// video raises Opening, Started, Rewarded and Closed in that order.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        // Starts the service, with a fresh shared rewarded-video object.
        public static void Initialize(string appId)
        {
            Debug.Log("Ads: initialized " + appId);
            // Swaps in a new shared object, so handlers added to the old Instance stop firing; the
            // SDK keeps a single instance.
            RewardBasedVideoAd.Instance = new RewardBasedVideoAd();
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        readonly string id;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { id = adUnitId; }
        public void LoadAd(AdRequest request) => Debug.Log("Ads: banner loaded " + id);
        public void Show() => Debug.Log("Ads: banner shown");
        public void Hide() => Debug.Log("Ads: banner hidden");
    }

    public class InterstitialAd
    {
        readonly string id;
        bool loaded;
        public InterstitialAd(string adUnitId) { id = adUnitId; }
        public bool IsLoaded() => loaded;

        /// <summary>
        /// Loaded at once with no failure path; the SDK loads over the network and can fail.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("Ads: interstitial loaded " + id);
        }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("Ads: interstitial shown");
        }

        public void Destroy()
        {
            loaded = false;
            Debug.Log("Ads: interstitial destroyed");
        }
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class RewardBasedVideoAd
    {
        bool loaded;
        public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public bool IsLoaded() => loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
            Debug.Log("Ads: rewarded video loaded " + adUnitId);
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            if (!loaded)
            {
                Debug.Log("Ads: no rewarded video loaded");
                return;
            }
            loaded = false;
            Debug.Log("Ads: rewarded video shown");
            // All four events fire synchronously inside Show; the SDK raises them later, as the
            // viewer watches and closes the video.
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "continue", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
