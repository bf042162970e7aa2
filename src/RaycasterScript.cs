/*
 * Turns raw mouse or touch input into game actions each frame. A press raycasts from the camera
 * and, on the dress-up scene, can start a horizontal swipe or a vertical scroll. Holding the
 * button drives that gesture, and the release fires a tap chosen by the hit object's name and the
 * active scene. All input is ignored while LevelLoader.isLoadingScene or isAnimating is set. The
 * swiped and scrolled flags carry from press through drag to release so that a drag never also
 * counts as a tap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RaycasterScript : MonoBehaviour
{
    /// <summary>
    /// Set by every OnEnable, so other scripts reach the most recently enabled instance.
    /// </summary>
    public static RaycasterScript instance;

    [Header("This is the main running camera, used for raycasting")]
    public Camera camera;

    [Header("Sound btn Sprites")]
    public Sprite SoundOn;
    public Sprite SoundOff;

    /// <summary>
    /// used to calculate swipe 
    /// </summary>
    private Vector2 CurrentWorldMousePosition, StartWorldMousePosition;
    /// <summary>
    /// Thresholds in world units, measured from the press point: a horizontal drag of at least 0.5
    /// fires one swipe, and a vertical drag beyond 0.1 starts scrolling.
    /// </summary>
    private float distanceForSwipe = 0.5f, distanceForScroll = 0.1f;
    /// <summary>
    /// canSwipe and canScroll mark a gesture armed on press; swiped and scrolled record that one
    /// happened, which blocks the tap on release.
    /// </summary>
    private bool canSwipe, canScroll, swiped, scrolled, isRight;
    /// <summary>
    /// While true, every pointer event is ignored.
    /// </summary>
    public bool isAnimating;

    private SpriteRenderer SoundBtn;
    public GameObject ExitPanel;
    private RaycastHit hit;
    /// <summary>
    /// Kept from the press and reused by the release raycast, so a tap acts on the object under the
    /// pointer when it was pressed, not where it was lifted.
    /// </summary>
    private Ray ray;
    /// <summary>
    /// Makes the first category tap in this instance's lifetime reveal the mask instead of swapping
    /// content; OnEnable does not reset it.
    /// </summary>
    private bool isFirstTime = true;


    void OnEnable()
    {
        instance = this;

        // The sound button is found by object name and shown with the sprite that matches the
        // current GameManager.Sound value.
        SoundBtn = GameObject.Find("Sound").GetComponent<SpriteRenderer>();
        if (GameManager.Sound)
        {
            SoundBtn.sprite = SoundOn;
        }
        else
        {
            SoundBtn.sprite = SoundOff;
        }
        this.ray = new Ray();
    }



    void Update()
    {
        // Escape, which is also the Android back key, opens the exit panel and hides the banner
        // while no scene load is in progress.
        if (Input.GetKey(KeyCode.Escape) && !LevelLoader.isLoadingScene)
        {
            BannerControl.HideBannerAd();
            ExitPanel.SetActive(true);
        }
        VerifyRaycastHit();
    }

    private void VerifyRaycastHit()
    {
        if (LevelLoader.isLoadingScene || isAnimating)
            return;

        if (Input.GetMouseButtonDown(0))
        {
            ray = camera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                Transform currentObject = hit.transform;
                // A press on the background arms no gesture and leaves the press point unchanged.
                if (currentObject.transform.name == "BG")
                    return;
                // Start point for both the swipe and the scroll distance checks.
                StartWorldMousePosition = camera.ScreenToWorldPoint(Input.mousePosition);

                if (currentObject.transform.name == "yes")
                {
                    Application.Quit();
                }

                if (currentObject.transform.name == "no")
                {
                    ExitPanel.gameObject.SetActive(false);
                    BannerControl.ShowBannerAd();
                    return;
                }

                // Gestures are armed only on build index 2: a press on a FirstSet or SecondSet
                // child arms a swipe, and a press on a Content child arms a scroll.
                if (SceneManager.GetActiveScene().buildIndex == 2)
                {
                    if (currentObject.transform.parent != null && (currentObject.transform.parent.name == "FirstSet" || currentObject.transform.parent.name == "SecondSet"))
                    {
                        canSwipe = true;
                    }
                    else
                    {
                        // Stanga and Dreapta swipe at once on press; Stanga passes true, the same
                        // value a rightward drag produces below.
                        if (currentObject.transform.name == "Stanga")
                        {
                            DressupManager.instance.SwipeMainButtons(true);
                            swiped = true;
                            return;
                        }
                        else if (currentObject.transform.name == "Dreapta")
                        {
                            DressupManager.instance.SwipeMainButtons(false);
                            swiped = true;
                            return;
                        }
                        else if (currentObject.transform.parent != null && currentObject.transform.parent.name == "Content")
                        {
                            canScroll = true;
                        }

                    }
                }
            }
        }

        if (Input.GetMouseButton(0))
        {
            // Previous frame's pointer position, so scrolling moves the content by this frame's
            // change only.
            var lastFingerMovement = CurrentWorldMousePosition;
            CurrentWorldMousePosition = camera.ScreenToWorldPoint(Input.mousePosition);

            //vertical scroll
            if (canScroll)
            {
                // Example: a press at y 0 that is now at y 0.15 exceeds 0.1, so the content moves
                // by the last frame's change times 1.5, e.g. 0.04 becomes 0.06.
                if (Mathf.Abs(StartWorldMousePosition.y - CurrentWorldMousePosition.y) > distanceForScroll)
                {
                    scrolled = true;
                    ContentManager.instance.MoveContent((CurrentWorldMousePosition.y - lastFingerMovement.y) * 1.5f);
                }
            }

            //horizontal swipe
            if (canSwipe)
            {
                if (Mathf.Abs(StartWorldMousePosition.x - CurrentWorldMousePosition.x) >= distanceForSwipe)
                {
                    // Example: start x 1.0 and current x 0.4 give 0.6, which is at least 0.5 and
                    // positive, so the drag went left and isRight is false.
                    if (StartWorldMousePosition.x - CurrentWorldMousePosition.x > 0)
                    {
                        isRight = false;
                    }
                    else
                    {
                        isRight = true;
                    }
                    DressupManager.instance.SwipeMainButtons(isRight);
                    swiped = true;
                    // Cleared so one drag fires only one swipe until the next press arms it again.
                    canSwipe = false;
                }
            }
        }


        if (Input.GetMouseButtonUp(0))
        {
            // Gestures end on release, before the tap is handled.
            canScroll = false;
            canSwipe = false;
            if (Physics.Raycast(ray, out hit))
            {
                Transform currentObject = hit.transform;
                // Every hit counts as a click, the background included, because this runs before
                // the BG check.
                if (currentObject.transform != null)
                { GameManager.Clicks++; }
                if (currentObject.transform.name == "BG")
                    return;
                // Sound, Done, Rate and MoreApps work in any scene; Sound flips the setting, swaps
                // the sprite and has AudioManager apply the new volume.
                if (currentObject.transform.name == "Sound")
                {
                    GameManager.Sound = !GameManager.Sound;
                    if (GameManager.Sound)
                    {
                        SoundBtn.sprite = SoundOn;
                    }
                    else
                    {
                        SoundBtn.sprite = SoundOff;
                    }

                    AudioManager.instance.ManageSoundVolume();
                    return;
                }
                if (currentObject.transform.name == "Done")
                {
                    AudioManager.instance.PlayClip("categorii");
                    LevelLoader.instance.LoadScene(1);
                    return;
                }

                if (currentObject.transform.name == "Rate")
                {
                    Application.OpenURL(GameManager.instance.GameUrl);
                    return;
                }

                if (currentObject.transform.name == "MoreApps")
                {
                    Application.OpenURL(GameManager.instance.MoreAppsUrl);
                    return;
                }
                if (SceneManager.GetActiveScene().name == "Cover")
                {

                    if (currentObject.transform.name == "PlayBtn")
                    {
                        AudioManager.instance.PlayClip("selectlevel");
                        LevelLoader.instance.LoadScene(1);
                    }
                    else if (currentObject.transform.name == "Privacy")
                    {
                        Application.OpenURL(GameManager.instance.PrivacyPolicy);
                        return;
                    }
                }

                else if (SceneManager.GetActiveScene().name == "LS")
                {
                    // In LS, every object except AllGirls counts as a character pick; its name is
                    // stored in GameManager.SelectedGirl before build index 2 loads.
                    if (currentObject.transform.name != "AllGirls")
                    {
                        AudioManager.instance.PlayClip("selectlevel");
                        GameManager.SelectedGirl = currentObject.transform.name;
                        LevelLoader.instance.LoadScene(2);
                    }
                    else
                    {
                        AudioManager.instance.PlayClip("selectlevel");
                        LevelLoader.instance.LoadScene(3);

                    }
                }


                else if (SceneManager.GetActiveScene().name == "Dressup")
                {
                    // A category tap counts only if this press made no swipe or scroll; the button
                    // names must parse as integers, or int.Parse throws.
                    if (currentObject.transform.parent != null && (currentObject.transform.parent.name == "FirstSet" || currentObject.transform.parent.name == "SecondSet"))
                        if (!swiped && !scrolled)
                        {
                            // Tapping the category that is already open does nothing.
                            if (DressupManager.CurrentCategory == int.Parse(currentObject.name))
                                return;

                            if (isFirstTime)
                            {
                                SecondaryButtonsAnimationManager.instance.AnimateMaskOn();
                                isFirstTime = false;
                            }
                            else
                            {
                                SecondaryButtonsAnimationManager.instance.AnimateContent(false);
                            }


                            // -1 marks that no category is set yet, and then both last and current
                            // become the tapped one. Example: with current 3, tapping 5 gives last
                            // 3 and current 5.
                            if (DressupManager.LastSelectedCategory == -1 || DressupManager.CurrentCategory == -1)
                            {
                                DressupManager.LastSelectedCategory = int.Parse(currentObject.name);
                            }
                            else
                            {
                                DressupManager.LastSelectedCategory = DressupManager.CurrentCategory;
                            }

                            DressupManager.CurrentCategory = int.Parse(currentObject.name);
                            AudioManager.instance.PlayClip("categorii");
                            // The secondary buttons reload for the new CurrentCategory before the
                            // main buttons update.
                            ContentManager.instance.LoadSecondaryButtons();
                            DressupManager.instance.UpdateMainButtons();
                            return;
                        }

                    // Tapping an item under Content applies it through ChangeArt, passing the
                    // item's name parsed as an integer.
                    if (currentObject.transform.parent != null && currentObject.transform.parent.name == "Content" && !scrolled && !swiped)
                    {
                        DressupManager.instance.ChangeArt(int.Parse(currentObject.name));
                        return;
                    }
                }

                else if (SceneManager.GetActiveScene().name == "AllGirls")
                {
                    if (currentObject.transform.name == "SnapShot")
                    {
                        AudioManager.instance.PlayClip("snapshoot");
                        ScreenShot.instance.TakeScreenshot();
                    }
                    else if (currentObject.transform.name == "ResetBtn")
                    {
                        FileManager.instance.ResetGame();
                    }
                }
            }
            // Reset so that the next press starts without a pending swipe or scroll.
            scrolled = false;
            swiped = false;
        }
    }
}
