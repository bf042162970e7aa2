/*
 * Stand-in for the ad service's plugin (not the service): the banner and interstitial ads that the
 * game asks for. Every request is filled at once, and what a phone would show is printed.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("banner loaded");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show() => Console.WriteLine("banner shown");

        public void Hide() => Console.WriteLine("banner hidden");

        public void SetPosition(AdPosition adPosition) => Console.WriteLine("banner at " + adPosition);

        public void Destroy() => Console.WriteLine("banner destroyed");
    }

    /// <summary>
    /// The stand-in's ad is dismissed as soon as it shows, and a shown ad is no longer loaded.
    /// </summary>
    public class InterstitialAd
    {
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("interstitial loaded");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            Console.WriteLine("interstitial shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Console.WriteLine("interstitial closed");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() => Console.WriteLine("interstitial destroyed");
    }
}
