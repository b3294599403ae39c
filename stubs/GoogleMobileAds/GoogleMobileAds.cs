// Stand-in for the Google Mobile Ads SDK (the classes that src/GoogleMobileAds lacks). No ad network
// is reached: each load gets a test ad at once, unless a test has set FailLoads. Showing an ad
// prints what is shown and uses the ad up; a rewarded video raises its events as the SDK does.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>The last request any ad was loaded with.</summary>
        public static AdRequest LastRequest { get; private set; }

        /// <summary>Set by a test to make every load fail.</summary>
        public static bool FailLoads { get; set; }

        public static void Initialize(string appId) { }

        internal static bool Load(AdRequest request)
        {
            LastRequest = request;
            return !FailLoads;
        }

        /// <summary>How a shown ad was asked for: " (non-personalised)" when npa is 1.</summary>
        internal static string Kind(AdRequest request) => request.Extras.GetValueOrDefault("npa") == "1" ? " (non-personalised)" : "";
    }

    public class AdRequest
    {
        public Dictionary<string, string> Extras { get; } = new Dictionary<string, string>();

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddExtra(string key, string value)
            {
                request.Extras[key] = value;
                return this;
            }

            public AdRequest Build() => request;
        }
    }

    public class AdSize
    {
        readonly string name;

        AdSize(string name) { this.name = name; }

        public static readonly AdSize Banner = new AdSize("Banner");
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        public override string ToString() => name;
    }

    public class BannerView
    {
        readonly AdSize size;
        readonly AdPosition position;
        AdRequest request;
        bool loaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            size = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request) => loaded = MobileAds.Load(this.request = request);

        public void Show()
        {
            if (loaded) Console.WriteLine("[ad] banner " + size + " at " + position + MobileAds.Kind(request));
        }

        public void Hide() => Console.WriteLine("[ad] banner hidden");

        public void Destroy() => loaded = false;
    }

    public class InterstitialAd
    {
        AdRequest request;
        bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => loaded = MobileAds.Load(this.request = request);

        public bool IsLoaded() => loaded;

        public void Destroy() => loaded = false;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("[ad] interstitial" + MobileAds.Kind(request));
        }
    }

    public class RewardBasedVideoAd
    {
        AdRequest request;
        bool loaded;

        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();

        /// <summary>A new start of the game gets a new video object, with no handlers.</summary>
        public static void Reset() => Instance = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = MobileAds.Load(this.request = request);
            if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("[ad] rewarded video" + MobileAds.Kind(request));
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Reward : EventArgs { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
