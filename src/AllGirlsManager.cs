/*
 * Loads every character's sprites in a coroutine, one request at a time, and then closes the
 * transition screen. For character i, it loads the body, the hand (except for the first character)
 * and the eyes. The eyes are then hidden so that CharacterComponent's blink can show them briefly.
 * It then fills each clothing slot from FileManager.CategoryIndexes. A slot holding -1 gets the
 * character's own default sprite, if its category is a default one; any other value loads the
 * chosen shared item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class AllGirlsManager : MonoBehaviour
{
    public List<CharacterComponent> GirlsGo;
    bool FinishedInitializing = false;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(InitializeScene());
    }

    IEnumerator InitializeScene()
    {
        for (int i = 0; i < GirlsGo.Count; i++)
        {

            // Character numbers in paths start at 1: i = 0 loads "Dress up/Fata1-corp0".
            ResourceRequest req = Resources.LoadAsync<Sprite>("Dress up/Fata" + (i + 1) + "-corp0");

            // Yields one frame per check until the asynchronous load has finished.
            while (!req.isDone)
            {
                yield return null;
            }
            GirlsGo[i].Body.sprite = req.asset as Sprite;

            // The first character never gets a hand sprite, so its Hand renderer keeps whatever it
            // was assigned in the scene.
            if ((i + 1) != 1)
            {
                req = Resources.LoadAsync<Sprite>("Dress up/Fata" + (i + 1) + "-mana0");
                while (!req.isDone)
                {
                    yield return null;
                }
                GirlsGo[i].Hand.sprite = req.asset as Sprite;
            }

            req = Resources.LoadAsync<Sprite>("Dress up/Fata" + (i + 1) + "-ochi0");
            while (!req.isDone)
            {
                yield return null;
            }
            GirlsGo[i].Eye.sprite = req.asset as Sprite;
            GirlsGo[i].Eye.gameObject.SetActive(false);

            // j indexes CategoryIndexes[i], CategoryNames and Components together, so all three
            // must share the same category order and Components needs at least as many entries.
            for (int j = 0; j < FileManager.CategoryIndexes[i].Count; j++)
            {
                if (FileManager.CategoryIndexes[i][j] == -1)
                {
                    // If the category is not among the defaults, the slot keeps its current
                    // sprite.
                    foreach (var b in FileManager.instance.DefaultCategoryNames)
                    {
                        if (FileManager.instance.CategoryNames[j] == b)
                        {
                            req = Resources.LoadAsync<Sprite>("Dress up/Fata" + (i + 1) + "-" + b + "0");
                            while (!req.isDone)
                            {
                                yield return null;
                            }
                            GirlsGo[i].Components[j].sprite = req.asset as Sprite;
                            break;
                        }
                    }

                }

                else
                { 
                // Chosen items are shared by all characters: category name X with index 3 loads
                // "Dress up/E-X3".
                req = Resources.LoadAsync<Sprite>("Dress up/E-" + FileManager.instance.CategoryNames[j] + FileManager.CategoryIndexes[i][j]);

                while (!req.isDone)
                {
                    yield return null;
                }

                GirlsGo[i].Components[j].sprite = req.asset as Sprite;
                }

            }
        }

        // This runs only after every character's sprites have been assigned.
        TranzitieManager.instance.CloseTranzitionF(false);
        FinishedInitializing = true;
    }
}
