/*
 * Saves a screenshot of the current view to the device photo album through CaptureAndSave, hiding
 * the listed objects and the banner ad while the shot is taken.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScreenShot : MonoBehaviour
{
    public static ScreenShot instance;

    [Header("Place here the gameobjects to hide/show while a ss is taken")]
    public List<GameObject> GameObjectsToHide;

    private static AndroidJavaObject _activity;
    private const string MediaStoreImagesMediaClass = "android.provider.MediaStore$Images$Media";

    CaptureAndSave snapShot;

    private void Awake()
    {
        instance = this;
        snapShot = FindObjectOfType<CaptureAndSave>();
    }

    public void TakeScreenshot()
    {
        StartCoroutine(CaptureScreen());
    }

    /// <summary>
    /// Waits for the end of the frame after hiding, so the capture sees a frame without the hidden
    /// objects, and waits again before restoring them; CanShowBannerAd stays false for the whole
    /// capture.
    /// </summary>
    public IEnumerator CaptureScreen()
    {
      
        HideShowObjects(GameObjectsToHide, false);

        //Hide banner
        BannerControl.HideBannerAd();
        BannerControl.CanShowBannerAd = false;
        yield return new WaitForEndOfFrame();
        snapShot.CaptureAndSaveToAlbum();
        yield return new WaitForEndOfFrame();
        BannerControl.CanShowBannerAd = true;
        BannerControl.ShowBannerAd();

        HideShowObjects(GameObjectsToHide, true);
    }

    public void HideShowObjects(List<GameObject> currList, bool show)
    {
        foreach (GameObject item in currList)
        {
            item.SetActive(show);
        }
    }


}
