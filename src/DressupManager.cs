/*
 * Drives the dress-up scene. It picks one of five characters from GameManager.SelectedGirl, loads
 * that character's background, body, eyes and saved outfit from Resources over several frames, and
 * lets the player toggle outfit items per category. Outfit choices live in
 * FileManager.CategoryIndexes, one list per character indexed by category, where -1 means no item.
 * The static CurrentCategory and LastSelectedCategory are set by outside button code and read by
 * UpdateMainButtons and ChangeArt. FinishedInitializing tells other code when loading is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DressupManager : MonoBehaviour
{
    public static DressupManager instance;
    public static int CurrentCategory = -1;
    public static int LastSelectedCategory = -1;
    public static bool FinishedInitializing;
    public static string MainButtonsPosition = "Right";

    //-------------------------------------------------------------

    [Header("Place the background here")]
    public SpriteRenderer BG;
    [Header("Place all main buttons here")]
    public List<SpriteRenderer> MainButtons;

    [Header("---------------------------")]
    public Animator MainButtonsParent;

    [Header("The spacing of the secondary buttons")]
    public List<int> SecondaryButtonsSpacing;


    public CharacterComponent Girl;//the character gameobject

    public int CurrentScene;

    public GameObject SageataStanga, SageataDreapta;

    /// <summary>
    /// Static fields survive scene loads, so they are reset here each time the scene starts.
    /// </summary>
    void Awake()
    {
        CurrentCategory = -1;
        LastSelectedCategory = -1;
        FinishedInitializing = false;
        MainButtonsPosition = "Right";

        instance = this;//give access to the dressup manager instance from everywhere

        // CurrentScene is a 1-based character number used in resource paths and, minus one, as the
        // row in FileManager.CategoryIndexes; any name not listed, including null, maps to 5.
        if (GameManager.SelectedGirl == "Aurora")
        {
            CurrentScene = 1;
        }
        else if (GameManager.SelectedGirl == "Ivy")
        {
            CurrentScene = 2;
        }
        else if (GameManager.SelectedGirl == "Daisy")
        {
            CurrentScene = 3;
        }
        else if (GameManager.SelectedGirl == "Addie")
        {
            CurrentScene = 4;
        }
        else
        {
            CurrentScene = 5;
        }

        Girl.Eye.gameObject.SetActive(false);
    }

    private void Start()
    {
        // On High aspect ratios only the parents of the first and last main buttons are shrunk to
        // 80% and moved to local y -0.6, keeping their x.
        if (CameraResolutionScript.AspectRatio == CameraResolutionScript.AspectRatios.High)
        {
            MainButtons[0].transform.parent.localScale = new Vector3(0.8f, 0.8f, 1);
            MainButtons[MainButtons.Count - 1].transform.parent.localScale = new Vector3(0.8f, 0.8f, 1);

            MainButtons[0].transform.parent.localPosition = new Vector3(MainButtons[0].transform.parent.localPosition.x, -0.6f, 0);
            MainButtons[MainButtons.Count - 1].transform.parent.localPosition = new Vector3(MainButtons[MainButtons.Count - 1].transform.parent.localPosition.x, -0.6f, 0);
        }

        InitializeMainButtons();

        StartCoroutine(InitializeScene());
    }

    /// <summary>
    /// Each load is awaited one frame at a time before the next starts, so FinishedInitializing
    /// becomes true only after the last sprite is assigned.
    /// </summary>
    IEnumerator InitializeScene()
    {
        ResourceRequest req = Resources.LoadAsync<Sprite>("Background/bg" + CurrentScene);
        while (!req.isDone)
        {
            yield return null;
        }
        BG.sprite = (Sprite)req.asset;
        //-------------------------------

        req = Resources.LoadAsync<Sprite>("Dress up/Fata" + CurrentScene + "-corp0");
        while (!req.isDone)
        {
            yield return null;
        }
        Girl.Body.sprite = (Sprite)req.asset;

        // Character 1 gets no separate hand sprite.
        if (CurrentScene != 1)
        {
            req = Resources.LoadAsync<Sprite>("Dress up/Fata" + CurrentScene + "-mana0");
            while (!req.isDone)
            {
                yield return null;
            }
            Girl.Hand.sprite = (Sprite)req.asset;
        }

        req = Resources.LoadAsync<Sprite>("Dress up/Fata" + CurrentScene + "-ochi0");
        while (!req.isDone)
        {
            yield return null;
        }
        Girl.Eye.sprite = (Sprite)req.asset;

        // The loop bound is the saved row length, so CategoryNames and Girl.Components need at
        // least that many entries.
        for (int i = 0; i < FileManager.CategoryIndexes[CurrentScene - 1].Count; i++)
        {
            // With no item chosen, a category named in DefaultCategoryNames gets per-character
            // default art, e.g. Fata2-<name>0; any other category keeps whatever sprite it already
            // has.
            if (FileManager.CategoryIndexes[CurrentScene - 1][i] == -1)
            {
                foreach (string DefaultName in FileManager.instance.DefaultCategoryNames)
                {
                    if (FileManager.instance.CategoryNames[i] == DefaultName)
                    {
                        req = Resources.LoadAsync<Sprite>("Dress up/Fata" + CurrentScene + "-" + DefaultName + "0");

                        while (!req.isDone)
                        {
                            yield return null;
                        }

                        Girl.Components[i].sprite = (Sprite)req.asset;

                        break;
                    }
                }
            }
            else
            {
                // Item art is shared by all characters and is named by category plus item index,
                // e.g. a category Top with index 7 loads Dress up/E-Top7.
                req = Resources.LoadAsync<Sprite>("Dress up/E-" + FileManager.instance.CategoryNames[i] + FileManager.CategoryIndexes[CurrentScene - 1][i]);
                while (!req.isDone)
                {
                    yield return null;
                }
                Girl.Components[i].sprite = (Sprite)req.asset;
            }
        }

        FinishedInitializing = true;
    }

    void InitializeMainButtons()
    {
        foreach (SpriteRenderer i in MainButtons)
        {
            i.sprite = i.GetComponent<buttonComponent>().OffState;
        }
    }

    /// <summary>
    /// Outside code sets CurrentCategory and LastSelectedCategory before calling this; -1 in either
    /// means no button, so only the other one is changed.
    /// </summary>
    public void UpdateMainButtons()
    {
        if (LastSelectedCategory != -1)
        {
            MainButtons[LastSelectedCategory].sprite = MainButtons[LastSelectedCategory].GetComponent<buttonComponent>().OffState;
        }

        if (CurrentCategory == -1)
        {
            return;
        }

        MainButtons[CurrentCategory].sprite = MainButtons[CurrentCategory].GetComponent<buttonComponent>().OnState;
    }

    /// <summary>
    /// Takes the index of a pressed item button and needs a selected category, since
    /// CurrentCategory is used directly as an index. Pressing the item already worn removes it
    /// (index -1); pressing another one wears it, with particles and a sound.
    /// </summary>
    public void ChangeArt(int currentSecondaryButton)
    {
        //offGlow la categoria curenta
        ContentManager.instance.HideGlow(FileManager.CategoryIndexes[CurrentScene - 1][CurrentCategory]);

        if (FileManager.CategoryIndexes[CurrentScene - 1][CurrentCategory] == currentSecondaryButton)
        {
            FileManager.CategoryIndexes[CurrentScene - 1][CurrentCategory] = -1;
        }
        else
        {
            FileManager.CategoryIndexes[CurrentScene - 1][CurrentCategory] = currentSecondaryButton;

            ParticleManager.SpawnParticles(CurrentCategory);

            AudioManager.instance.PlayClip("particule");
        }

        // On removal the category falls back to its default art if it has one, else to no sprite.
        // Both paths return, so the layering rules and ShowGlow below run only when an item is put
        // on.
        if (FileManager.CategoryIndexes[CurrentScene - 1][CurrentCategory] == -1)
        {
            bool isDefault = false;

            foreach (string DefaultName in FileManager.instance.DefaultCategoryNames)
            {
                if (DefaultName == FileManager.instance.CategoryNames[CurrentCategory])
                {
                    Girl.Components[CurrentCategory].sprite = Resources.Load<Sprite>("Dress up/Fata" + CurrentScene + "-" + FileManager.instance.CategoryNames[CurrentCategory] + "0");
                    print("Dress up/Fata" + CurrentScene + "-" + FileManager.instance.CategoryNames[CurrentCategory] + "0");

                    isDefault = true;

                    print("Default");

                    return;
                }
            }
            if (!isDefault)
            {
                print("No default");

                Girl.Components[CurrentCategory].sprite = null;

                return;
            }
        }

        Girl.Components[CurrentCategory].sprite = Resources.Load<Sprite>("Dress up/E-" + FileManager.instance.CategoryNames[CurrentCategory] + currentSecondaryButton);

        #region Layering
        // Items that can't be worn together: category 1 clears 2, 3 and 4, while 2, 3 and 4 each
        // clear 1, and 3 and 4 clear each other. Indexes are reset along with the sprites, so the
        // saved outfit matches what is shown.
        if (CurrentCategory == 1)
        {
            Girl.Components[2].sprite = null;
            Girl.Components[3].sprite = null;
            Girl.Components[4].sprite = null;

            FileManager.CategoryIndexes[CurrentScene - 1][2] = -1;
            FileManager.CategoryIndexes[CurrentScene - 1][3] = -1;
            FileManager.CategoryIndexes[CurrentScene - 1][4] = -1;
        }
        else if (CurrentCategory == 2)
        {
            Girl.Components[1].sprite = null;

            FileManager.CategoryIndexes[CurrentScene - 1][1] = -1;
        }
        else if (CurrentCategory == 3)
        {
            Girl.Components[1].sprite = null;
            Girl.Components[4].sprite = null;

            FileManager.CategoryIndexes[CurrentScene - 1][1] = -1;
            FileManager.CategoryIndexes[CurrentScene - 1][4] = -1;
        }
        else if (CurrentCategory == 4)
        {
            Girl.Components[1].sprite = null;
            Girl.Components[3].sprite = null;

            FileManager.CategoryIndexes[CurrentScene - 1][1] = -1;
            FileManager.CategoryIndexes[CurrentScene - 1][3] = -1;
        }
       
        #endregion    

        ContentManager.instance.ShowGlow(FileManager.CategoryIndexes[CurrentScene - 1][CurrentCategory]);//onGlow la categoria curenta
    }

    /// <summary>
    /// The slide sound plays even when the buttons are already on the requested side. Play with
    /// time 0 restarts the animation from its first frame, and MainButtonsPosition records the
    /// side, so a repeat swipe is ignored.
    /// </summary>
    public void SwipeMainButtons(bool isRight)
    {
        AudioManager.instance.PlayClip("slide");
        if (isRight)
        {
            if (MainButtonsPosition == "Right")
            {
                return;
            }

            MainButtonsParent.Play("SwipeRight", 0, 0);
            MainButtonsPosition = "Right";

            // Only the arrow for the current side stays visible.
            SageataDreapta.gameObject.SetActive(true);
            SageataStanga.gameObject.SetActive(false);
        }
        else
        {
            if (MainButtonsPosition == "Left")
            {
                return;
            }

            MainButtonsParent.Play("SwipeLeft", 0, 0);
            MainButtonsPosition = "Left";

            SageataDreapta.gameObject.SetActive(false);
            SageataStanga.gameObject.SetActive(true);
        }
    }
}
