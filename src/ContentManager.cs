/*
 * Lays out, skins and scrolls the panel of secondary clothing buttons for the current category.
 * LoadSecondaryButtons blocks RaycasterScript input, waits briefly, and spaces the child buttons
 * in a three- or four-per-group layout. It then loads each button's sprite from that layout's
 * folder, starts the panel animation, highlights the chosen item and unblocks input. MoveContent
 * clamps scrolling between 0 and a bottom limit that depends on the layout. Glow entries are
 * indexed from 0, while item indexes start at 1, and -1 means nothing is chosen.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class ContentManager : MonoBehaviour
{
    public static ContentManager instance;

    [Header ("Place the secondary buttons Here")]
    public List<SpriteRenderer> SecondaryButtons;
    
    public List<SpriteRenderer> SecondaryButtonsGlow;
    public Transform SecondaryButtonsGlowParent;
    public Color GoldColor;

    /// <summary>
    /// Vertical offsets between buttons in local units; they are negative so that each button sits
    /// below the previous one.
    /// </summary>
    float Spacing3 = -2.3f;
    float Starting4 = 2.5f;
    float Spacing4 = -1.7f;

    /// <summary>
    /// The largest scroll positions for the three- and four-per-group layouts.
    /// </summary>
    float BotMostPosition3 = 27.5f;
    float BotMostPosition4 = 20.5f;
    private void Awake()
    {
        instance = this;
    }

    public void SpaceSecondaryButtons(int spacing)
    {


        int index = 0;
        float y = 0;
        if (spacing == 3)
        {

            // Subtracting the negative spacing starts y at 2.3, so the buttons land at 2.3, 0,
            // -2.3 and so on.
            y -= Spacing3;
            foreach (Transform button in transform)
            {
                button.localPosition = new Vector3(button.localPosition.x, y, 0);

                // SecondaryButtonsGlow needs at least as many entries as this object has children.
                // Here the glow is placed at x 0, while the four-per-group layout copies the
                // button's full position.
                SecondaryButtonsGlow[index].transform.localPosition = new Vector3(0, y, 0);
                index++;

                button.GetComponent<BoxCollider>().size = new Vector3(1.8f, 2.8f, 0.1f);
                y += Spacing3;
            }
            return;
        }

        index = 0;

        if (spacing == 4)
        {
            // The four-per-group layout places buttons at 2.5, 0.8, -0.9 and so on.
            y = Starting4;

            foreach (Transform button in transform)
            {
                button.localPosition = new Vector3(button.localPosition.x, y, 0);
                SecondaryButtonsGlow[index].transform.localPosition = button.localPosition;
                index++;
                button.GetComponent<BoxCollider>().size = new Vector3(1.8f, 2f, 0.1f);
                y += Spacing4;
            }
            return;
        }
        // Any other spacing value only logs an error and leaves the buttons where they are.
        Debug.LogError("Spacing error format");
    }

    public void LoadSecondaryButtons()
    {
        RaycasterScript.instance.isAnimating = true;

        int currentFormat = DressupManager.instance.SecondaryButtonsSpacing[DressupManager.CurrentCategory];

        StartCoroutine(LoadButtonsAsync(currentFormat));
    }

    public void MoveContent(float amount)
    {
        // A move that would reach or pass 0 snaps the panel to the top.
        if (transform.localPosition.y + amount <= 0)
        {

            transform.localPosition = new Vector3(transform.localPosition.x, 0, 0);
            return;
        }

        if (DressupManager.instance.SecondaryButtonsSpacing[DressupManager.CurrentCategory] == 4)
        {
            if (transform.localPosition.y + amount >= BotMostPosition4)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, BotMostPosition4, 0);
                return;
            }
        }

        if (DressupManager.instance.SecondaryButtonsSpacing[DressupManager.CurrentCategory] == 3)
        {
            if (transform.localPosition.y + amount >= BotMostPosition3)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, BotMostPosition3, 0);
                return;
            }
        }


        // A layout other than 3 or 4 has no bottom limit.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + amount, 0);
    }

    IEnumerator LoadButtonsAsync(int currentFormat)
    {
        yield return new WaitForSeconds(.15f);
        SpaceSecondaryButtons(currentFormat);
        // Every load resets the scroll position to the top.
        this.transform.localPosition = new Vector3(this.transform.localPosition.x, 0, 0);
        string path = "Butoane/Dress up/butoane-secundare-dress-up/grupe de " + currentFormat + "/";
        for (int i = 0; i < SecondaryButtons.Count; i++)
        {
            // With category name X and format 3, button i = 0 loads "Butoane/Dress
            // up/butoane-secundare-dress-up/grupe de 3/B-X1".
            ResourceRequest req = Resources.LoadAsync<Sprite>(path + "B-" + FileManager.instance.CategoryNames[DressupManager.CurrentCategory] + (i + 1));

            while (!req.isDone)
            {
                yield return null;
            }

            SecondaryButtons[i].sprite = req.asset as Sprite;

            // All glows are cleared here, so only the one set below stays lit.
            SecondaryButtonsGlow[i].color = new Color(1, 1, 1, 0);
        }
        SecondaryButtonsAnimationManager.instance.AnimateContent(true);
        // CurrentScene starts at 1, so subtracting 1 selects the current character's row of chosen
        // indexes.
        ShowGlow(FileManager.CategoryIndexes[DressupManager.instance.CurrentScene - 1][DressupManager.CurrentCategory]);

        yield return new WaitForSeconds(.3f);

        RaycasterScript.instance.isAnimating = false;
    }

    public void ShowGlow(int index)
    {
        // The guard accepts -1 but not 0; index 0 would read entry -1 and throw.
        if (index == -1 ||index - 1 >= SecondaryButtonsGlow.Count)
            return;
        SecondaryButtonsGlow[index - 1].color = GoldColor;
    }
    public void HideGlow(int index)
    {
        if (index == -1 || index - 1>= SecondaryButtonsGlow.Count )
            return;
        SecondaryButtonsGlow[index - 1].color = new Color(1, 1, 1, 0);

    }

    void LateUpdate()
    {
         // Runs every frame, so the glows follow the button panel as it scrolls.
         SecondaryButtonsGlowParent.transform.position = transform.position;
    }

}
