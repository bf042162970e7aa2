/*
 * Shows a quit confirmation panel when Escape is released, quits on Yes and hides the panel on No.
 * The BannerControl.CanShowBannerAd flag also gates the panel: it opens only while the flag is
 * true, so it can't open during a scene load or over the rate panel, since both clear the flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ExitAppScript : MonoBehaviour
{
    public Button YesBtn;
    public Button NoBtn;
    public Image BG;
    private bool isActivated;

    void Awake()
    {
        YesBtn.onClick.AddListener(() =>
        {
            CloseApp();
        });

        // No clears isActivated and restores the banner flag, so a later Escape can open the panel
        // again.
        NoBtn.onClick.AddListener(() =>
        {
            CloseExitAppPanel();
            isActivated = false;
            BG.raycastTarget = false;

            BannerControl.CanShowBannerAd = true;
            BannerControl.ShowBannerAd();
        });
    }

    public void ActivateExitAppPanel()
    {
        BG.color = new Color(0, 0, 0, 0.2f);
        BG.transform.GetChild(0).gameObject.SetActive(true);
    }

    void CloseExitAppPanel()
    {
        BG.color = new Color(0, 0, 0, 0);
        BG.transform.GetChild(0).gameObject.SetActive(false);
    }

    void CloseApp()
    {
        Application.Quit();
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && !isActivated && BannerControl.CanShowBannerAd)
        {
            isActivated = true;
            BG.raycastTarget = true;

            BannerControl.CanShowBannerAd = false;
            BannerControl.HideBannerAd();

            ActivateExitAppPanel();
        }
    }
}
