/*
 * Shows and hides the loading overlay between scenes and animates its looping loading bar. The
 * bar's x is stored in LevelLoader.LoaderPosition, so it carries on from where it stopped in the
 * previous scene. Closing the overlay clears LevelLoader.isLoadingScene and turns the banner ad
 * back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TranzitieManager : MonoBehaviour
{
    public static TranzitieManager instance;

    GameObject TranzitieHolder, LoadingBar;
    bool canLoad;

    /// <summary>
    /// Bar x range in local units; the bar moves 1 unit per second, so one pass of 2.87 takes about
    /// 2.9 seconds before it wraps to the start.
    /// </summary>
    private float StartPositionLoading = -1.5f, StopPositionLoading = 1.37f;

    void Awake()
    {

        instance = this;
        TranzitieHolder = transform.Find("TranzitieHolder").gameObject;
        LoadingBar = TranzitieHolder.transform.Find("Chenar").GetChild(0).gameObject;
        LoadingBar.transform.localPosition = new Vector3(LevelLoader.LoaderPosition, 0, 0);
    }

    // Start is called before the first frame update
    void Start()
    {
        // An overlay that is still active at start closes itself, except in AllGirls, where it
        // stays open until CloseTranzitionF is called.
        if (TranzitieHolder.activeSelf)
        {
            canLoad = true;
            if (SceneManager.GetActiveScene().name != "AllGirls")
                StartCoroutine(CloseTranzition(true));
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (canLoad)
        {
            if (LoadingBar.transform.localPosition.x > StopPositionLoading - 0.01f)
            {
                LevelLoader.LoaderPosition = StartPositionLoading;
            }

            LevelLoader.LoaderPosition = LevelLoader.LoaderPosition + Time.deltaTime;
            LoadingBar.transform.localPosition = new Vector3(LevelLoader.LoaderPosition, 0, 0);
        }
    }


    public void ManageTranzition(bool isOn)
    {
        Debug.Log(isOn);
        canLoad = isOn;
        TranzitieHolder.SetActive(isOn);
        if (SceneManager.GetActiveScene().buildIndex == 2 && isOn)
        {
            GameObject.Find("SecondaryButtons").SetActive(false);
        }
    }

    public void CloseTranzitionF(bool withWait)
    {
        StartCoroutine(CloseTranzition(withWait));
    }

    IEnumerator CloseTranzition(bool withWait)
    {
        // Two end-of-frame waits, plus half a second when withWait is true, come before hiding;
        // clearing isLoadingScene here lets RaycasterScript accept input again.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        if (withWait)
            yield return new WaitForSeconds(0.5f);
        ManageTranzition(false);
        LevelLoader.isLoadingScene = false;

        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        //reset ad banner
        BannerControl.CanShowBannerAd = true;
        BannerControl.ShowBannerAd();
    }
}
