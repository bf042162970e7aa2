/*
 * Contract for a platform client that starts the mobile ads SDK with an app id and passes it the
 * app's audio volume and mute state.
 */
namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Internally initializes the Google mobile ads SDK.
        /// </summary>
        void Initialize(string appId);

        /// <summary>
        /// Sets the app's audio volume.
        /// </summary>
        void SetApplicationVolume(float volume);

        /// <summary>
        /// Sets whether audio played in this app should be muted.
        /// </summary>
        void SetApplicationMuted(bool muted);
    }
}
