/*
 * Starts a scene change. It blocks swipe input through isLoadingScene, holds back the banner,
 * plays the transition, may show an interstitial ad, and then loads the scene by build index.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    public static LevelLoader instance;
    public static bool isLoadingScene;
    public static float LoaderPosition = -1.50f;

    void Awake()
    {
        instance = this;
    }

    public void LoadScene(int buildIndex)
    {
        isLoadingScene = true;

        BannerControl.HideBannerAd();
        BannerControl.CanShowBannerAd = false;

        StartCoroutine(LoadSceneCoroutine(buildIndex));
    }

    public IEnumerator LoadSceneCoroutine(int buildIndex)
    {
        yield return new WaitForSeconds(0.2f);

        TranzitieManager.instance.ManageTranzition(true);

        yield return new WaitForSeconds(1.5f);

        // The ad is shown only for build indexes 2 and 3, once at least 5 clicks have counted.
        // Clicks resets only when the ad is shown.
        if (GameManager.Clicks >= 5)
        {
            if (buildIndex == 2 || buildIndex == 3)
            {
                AdMob.showInterstitialAd();

                GameManager.Clicks = 0;
            }
        }

        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        SceneManager.LoadScene(buildIndex);
    }
}
