/*
 * Holds static state shared across scenes: the sound flag, the chosen character, a click counter
 * for interstitial ads and the loading bar position.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public static float LoadingBarProgression = 0;
    public static int Clicks = 5;

    public static bool Sound;
    public static string SelectedGirl;

    [Header("Game URL's")]
    public string MoreAppsUrl;
    public string GameUrl;
    public string PrivacyPolicy;

    void Awake()
    {
        instance = this;
    }
}
