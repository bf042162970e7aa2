/*
 * Moves a loading bar image rightward and wraps it back to the left end, looping while the static
 * CanLoad is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour
{
    public static LoadingScript instance = null;

    public Image Loading;
    public static bool CanLoad = false;
    public GameObject LoadingText;
    public float LeftestPos, RightestPos;

    public bool StartingOn = true;

    void Awake()
    {
        instance = this;

        if (StartingOn)
        {
            CanLoad = true;
        }

        // The position is kept in the static GameManager.LoadingBarProgression, so a new scene's
        // bar resumes where the previous one stopped.
        Loading.transform.localPosition = new Vector3(GameManager.LoadingBarProgression, 0, 0);
    }

    private void Update()
    {
        if (CanLoad)
        {
            GameManager.LoadingBarProgression += Time.deltaTime * 70;

            Loading.transform.localPosition = new Vector3(GameManager.LoadingBarProgression, 0, 0);

            // The bar moves 70 units per second; e.g. with RightestPos 300 it wraps once x passes
            // 299.
            if (Loading.transform.localPosition.x + 1f > RightestPos)
            {
                GameManager.LoadingBarProgression = LeftestPos;
                Loading.transform.localPosition = new Vector3(LeftestPos, 0, 0);
            }
        }
    }
}
