/*
 * Shows and hides a rate-app panel. While it is open, BG is dimmed to 20% black and catches
 * raycasts, and BannerControl.CanShowBannerAd is cleared so the exit panel's Escape check stays
 * blocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateAppScript : MonoBehaviour
{
    public static RateAppScript instance;
    public Image BG;

    void Awake()
    {
        instance = this;
    }

    public void ActivateRateAppPanel()
    {
        BannerControl.CanShowBannerAd = false;
        BannerControl.HideBannerAd();

        BG.raycastTarget = true;

        BG.color = new Color(0, 0, 0, 0.2f);
        BG.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void CloseRateAppPanel()
    {
        BannerControl.CanShowBannerAd = true;
        BannerControl.ShowBannerAd();

        BG.raycastTarget = false;

        BG.color = new Color(0, 0, 0, 0);
        BG.transform.GetChild(0).gameObject.SetActive(false);
    }

    public void RateApp()
    {
        Application.OpenURL(GameManager.instance.GameUrl);
        CloseRateAppPanel();
    }
}
