/*
 * Loads one interstitial ad when the component starts and keeps it in a static field, so any code
 * can call showInterstitialAd without a reference to this object. While the ad is open, the sprite
 * on the object named "Black" is made fully opaque to darken the scene, and it is cleared again
 * when the ad closes. Every close also requests a fresh ad, so one is ready for the next call. If
 * the "Black" object cannot be found, the error is only logged.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using UnityEngine.UI;

/// <summary>
/// The constructor ignores its type argument, so the attribute carries no data.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}

    public class AdMob : MonoBehaviour
    {
        /// <summary>
        /// This is null until Start has run, so calling showInterstitialAd before then throws.
        /// </summary>
        public static InterstitialAd interstitial;

        // Start is called before the first frame update
        void Start()
        {
            this.RequestInterstitial();
        }

    public static void showInterstitialAd()
    {
        // If the ad has not finished loading, the call does nothing and does not retry later.
        if(interstitial.IsLoaded())
        {
            interstitial.Show();
        }

    }

    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";

        // Initialize an InterstitialAd.
        if (interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd(adUnitId);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);

        interstitial.OnAdLoaded += HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        interstitial.OnAdOpening += HandleOnAdOpened;
        interstitial.OnAdClosed += HandleOnAdClosed;
        interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;
    }
        public void HandleOnAdLoaded(object sender, EventArgs args)
        {
            MonoBehaviour.print("HandleAdLoaded event received");
        }
        public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            MonoBehaviour.print(
                "HandleFailedToReceiveAd event received with message: "
                                 + args.Message);
        }
        public void HandleOnAdOpened(object sender, EventArgs args)
        {
            try
            {
                // Alpha 1 makes the black sprite fully cover the game while the ad is showing.
                GameObject.Find("Black").GetComponent<SpriteRenderer>().color = new Color(0,0,0,1);
            }
            catch(Exception e)
            {
                Debug.Log(e);
            }
           
            MonoBehaviour.print("HandleAdOpened event received");
        }
        public void HandleOnAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
        try
        {
            // Alpha 0 makes the black sprite transparent again.
            GameObject.Find("Black").GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
        // Each close replaces the static field with a newly loading ad, so the next
        // showInterstitialAd call has one to show.
        this.RequestInterstitial();
        }

        public void HandleOnAdLeavingApplication(object sender, EventArgs args)
        {
            MonoBehaviour.print("HandleAdLeftApplication event received");
        }
}
