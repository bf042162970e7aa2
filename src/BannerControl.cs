/*
 * Creates a smart banner at the bottom of the screen when the component starts. It exposes static
 * show and hide methods, plus a CanShowBannerAd switch that other code uses to keep the banner
 * hidden. When the ad loads, IsLoaded is set and the banner is either shown or hidden according to
 * the switch. Showing and hiding also toggle the first child of the object tagged "Banner". When
 * the app regains focus or pauses or resumes, the bottom position is applied again once an ad has
 * loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;


public class BannerControl : MonoBehaviour
{
    public static BannerControl instance;
    public static BannerView bannerView;
    /// <summary>
    /// Defaults to true. Setting it to false makes ShowBannerAd do nothing and hides the banner
    /// when it loads or opens, but it does not hide a banner that is already visible.
    /// </summary>
    public static bool CanShowBannerAd = true;
    public static bool IsLoaded;

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        this.RequestBanner();
    }


    private void RequestBanner()
    {
        string adUnitId;
        if (Application.platform == RuntimePlatform.Android)
        {
            adUnitId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            adUnitId = "YOUR_IOS_BANNER_AD_UNIT_ID";
        }
        else
        {
            // Any other platform, such as the editor, gets this placeholder id.
            adUnitId = "unexpected_platform";
        }



        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

        // Register for ad events.
        bannerView.OnAdLoaded += this.HandleOnAdLoaded;
        bannerView.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
        bannerView.OnAdOpening += this.HandleOnAdOpened;
        bannerView.OnAdClosed += this.HandleOnAdClosed;

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {


        // This is set before the switch is checked, so the focus and pause handlers reposition the
        // banner even while it is hidden.
        IsLoaded = true;

        if (CanShowBannerAd == false)
        {
            bannerView.Hide();
            return;
        }

       

            ShowBannerAd();

     

    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleFailedToReceiveAd event received with message: "
                             + args.Message);
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        if (CanShowBannerAd == false)
        {
            bannerView.Hide();
        }

      
       


        MonoBehaviour.print("HandleAdOpened event received");
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleOnAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }

    public static void ShowBannerAd()
    {
        if(CanShowBannerAd == false)
        {
            return;
        }

        // Needs an active object tagged "Banner" with at least one child; FindGameObjectWithTag
        // returns null otherwise, and this line then throws.
        GameObject.FindGameObjectWithTag("Banner").transform.GetChild(0).gameObject.SetActive(true);
        bannerView.SetPosition(AdPosition.Bottom);
        bannerView.Show();
    }

    public static void HideBannerAd()
    {
        // Unlike ShowBannerAd, this ignores CanShowBannerAd and always hides the banner.
        GameObject.FindGameObjectWithTag("Banner").transform.GetChild(0).gameObject.SetActive(false);
        bannerView.Hide();
    }

    void OnApplicationFocus(bool focus)
    {
        if (focus && IsLoaded)
        {
            bannerView.SetPosition(AdPosition.Bottom);
        }

    }

    void OnApplicationPause(bool pause)
    {
        if (IsLoaded)
        {
            bannerView.SetPosition(AdPosition.Bottom);

        }
    }
}
