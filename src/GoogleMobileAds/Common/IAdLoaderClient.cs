/*
 * Contract for a platform client that loads ads from a request and reports the outcome through
 * events.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Outlines a client that loads ads.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Raised when a requested ad fails to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Called when a Custom Template Ad is recieved.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Loads an ad with ad-specific options.
        /// </summary>
        /// <param name="request">AdRequest for this load method.</param>
        void LoadAd(AdRequest request);
    }
}
