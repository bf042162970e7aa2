/*
 * On Awake, scales a cover sprite and the listed objects so the cover fills the orthographic
 * camera's view, then pins other listed objects to the screen corners at set world offsets. The
 * scale comes from comparing the sprite's world size with the camera's visible area. Build index 1
 * gets its own cover handling, chosen by CameraResolutionScript.AspectRatio.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpriteScaler : MonoBehaviour
{
    [System.Serializable]
    public struct Aligners
    {
        public GameObject GO;
        /// <summary>
        /// World-space offset from the corner; each corner method applies its own signs to it.
        /// </summary>
        public Vector2 Distance;
    }

    [Header("Main camera here")]
    public Camera camera;
    [Header("Game cover here")]
    public GameObject Cover;
    [Header("These gameobjs will have the same scale as the cover")]
    public List<GameObject> GOToScale;

    [Header("GO align to top left")]
    public List<Aligners> TopLeft;
    [Header("GO align to top right")]
    public List<Aligners> TopRight;
    [Header("GO align to bot right")]
    public List<Aligners> BotRight;
    [Header("GO align to bot left")]
    public List<Aligners> BotLeft;

    /// <summary>
    /// Per-axis scale that makes the cover match the view; it is later made uniform using the
    /// larger factor.
    /// </summary>
    private Vector3 FutureScale;

    void Awake()
    {
        CalculateScale();
        AlignToTopLeft();
        AlignToTopRight();
        AlignToBotRight();
        AlignToBotLeft();
    }

    void CalculateScale()
    {
        SpriteRenderer sprite = Cover.GetComponent<SpriteRenderer>();
        // Without a SpriteRenderer on the cover, nothing is scaled and the listed objects keep
        // their scale.
        if (sprite == null)
        {
            return;
        }
        Cover.transform.localScale = new Vector3(1, 1, 1);
        // how big the sprite is?
        float spriteWidth = sprite.sprite.bounds.size.x;
        float spriteHeight = sprite.sprite.bounds.size.y;

        // how big the screen is?
        double worldScreenHeight = Camera.main.orthographicSize * 2.0;
        // Example: an orthographicSize of 5 on a 1080×1920 screen gives a height of 10 and a width
        // of 10 / 1920 × 1080 = 5.625, so a 6×10 sprite gets (0.9375, 1).
        double worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

        // set new scale
        FutureScale = new Vector3((float)worldScreenWidth / spriteWidth,
            (float)worldScreenHeight / spriteHeight, 0);


        // On build index 1, High scales the cover uniformly by the width factor and moves it up by
        // that same value, while Wide stretches it to fill the view exactly.
        if (SceneManager.GetActiveScene().buildIndex == 1 && CameraResolutionScript.AspectRatio == CameraResolutionScript.AspectRatios.High)
        {
            Cover.transform.localScale = new Vector3(FutureScale.x, FutureScale.x, 1);
            Cover.transform.localPosition = new Vector3(0, FutureScale.x, 0);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 1 && CameraResolutionScript.AspectRatio == CameraResolutionScript.AspectRatios.Wide)
        {
            Cover.transform.localScale = FutureScale;
        }
        // The larger factor wins, so a uniform scale covers the view on both axes; in the example
        // above that is (1, 1, 0).
        if (FutureScale.x > FutureScale.y)
        {
            FutureScale = new Vector3(FutureScale.x, FutureScale.x, 0);
        }
        else
        {
            FutureScale = new Vector3(FutureScale.y, FutureScale.y, 0);
        }
        if (SceneManager.GetActiveScene().buildIndex == 1 && CameraResolutionScript.AspectRatio == CameraResolutionScript.AspectRatios.Normal)
        {
            Cover.transform.localScale = FutureScale;
        }
        ManageScales();
    }

    void ManageScales()
    {
        // Outside build index 1 the cover always takes the uniform scale; the GOToScale objects
        // take it in every scene.
        if (SceneManager.GetActiveScene().buildIndex != 1)
            Cover.transform.localScale = FutureScale;

        foreach (GameObject go in GOToScale)
        {
            go.transform.localScale = FutureScale;
        }
    }

    void AlignToTopLeft()
    {
        // Corners come from the screen corners at the near clip plane, and each aligned object
        // keeps its own z.
        Vector3 worldTopLeft = camera.ScreenToWorldPoint(new Vector3(0f, camera.pixelHeight, camera.nearClipPlane));
        foreach (Aligners go in TopLeft)
        {
            go.GO.transform.position = new Vector3(worldTopLeft.x + go.Distance.x, worldTopLeft.y + go.Distance.y, go.GO.transform.position.z);
        }
    }

    void AlignToTopRight()
    {
        Vector3 WorldTopRight = camera.ScreenToWorldPoint(new Vector3(camera.pixelWidth, camera.pixelHeight, camera.nearClipPlane));
        foreach (Aligners go in TopRight)
        {
            // Top right subtracts Distance.x, so a positive offset moves the object left of the
            // corner, inward; the other corners add both components.
            go.GO.transform.position = new Vector3(WorldTopRight.x - go.Distance.x, WorldTopRight.y + go.Distance.y, go.GO.transform.position.z);
        }
    }

    void AlignToBotRight()
    {
        Vector3 WorldBotRight = camera.ScreenToWorldPoint(new Vector3(camera.pixelWidth, 0, camera.nearClipPlane));

        foreach (Aligners go in BotRight)
        {
            go.GO.transform.position = new Vector3(WorldBotRight.x + go.Distance.x, WorldBotRight.y + go.Distance.y, go.GO.transform.position.z);
        }
    }

    void AlignToBotLeft()
    {
        Vector3 WorldBotLeft = camera.ScreenToWorldPoint(new Vector3(0, 0, camera.nearClipPlane));
        foreach (Aligners go in BotLeft)
        {
            go.GO.transform.position = new Vector3(WorldBotLeft.x + go.Distance.x, WorldBotLeft.y + go.Distance.y, go.GO.transform.position.z);
        }
    }
}
