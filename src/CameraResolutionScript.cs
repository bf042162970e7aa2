/*
 * On Awake, sorts the main camera's width-to-height ratio into the static AspectRatio for other
 * code to read. Exactly 0.5625 (9:16) is Normal, narrower is High, and wider is Wide.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraResolutionScript : MonoBehaviour
{
    private Camera currentCamera;
    public static AspectRatios AspectRatio;
    private float currentAspectRatio;

    public enum AspectRatios
    {
        Normal,
        High,
        Wide
    }

    void Awake()
    {
  
            currentCamera = GameObject.Find("Main Camera").GetComponent<Camera>();

            // Only an exact match counts as Normal: 1080x1920 gives 0.5625, while 1080x2340 gives
            // about 0.46 and becomes High.
            if (currentCamera.aspect == 0.5625f)
            {
                AspectRatio = AspectRatios.Normal;
            }
            else if (currentCamera.aspect < 0.5625f)
            {
                AspectRatio = AspectRatios.High;
            }
            else
            {
                AspectRatio = AspectRatios.Wide;
            }

    }

}
