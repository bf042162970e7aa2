/*
 * Creates each scene's objects with the values an inspector would set, where the scene files
 * would under the engine. Every scene's objects sit under a root named after it, since the press
 * handler in Dressup reads the parent name of whatever it hits. Clickable objects stand at z -1 or
 * nearer, in front of the backdrop "BG" at z 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Five names; their order fixes each one's place in the LS grid and on the AllGirls circle,
    /// and their count, 5, becomes FileManager.NoCharacters.
    /// </summary>
    static readonly string[] Characters = { "Aurora", "Ivy", "Daisy", "Addie", "Bella" };
    /// <summary>
    /// Five categories; each character gets one layer per category in this order, and main button i
    /// takes the sprites named after Categories[i] with "-on" and "-off".
    /// </summary>
    static readonly string[] Categories = { "hair", "dress", "top", "skirt", "trousers" };
    /// <summary>
    /// Five entries, as many as Categories; they are copied into
    /// DressupManager.SecondaryButtonsSpacing.
    /// </summary>
    static readonly int[] Spacings = { 3, 4, 3, 4, 3 };
    /// <summary>
    /// The number of secondary buttons and glows in Dressup, named "1" to "4" and "Glow1" to
    /// "Glow4".
    /// </summary>
    const int Items = 4;

    /// <summary>
    /// Cover is the one scene here that calls MakeManager, which is why GameStart registers it
    /// first.
    /// </summary>
    public static void Cover()
    {
        Camera camera = MakeCamera();
        MakeManager();
        Transform root = new GameObject("Cover").transform;
        SpriteScaler scaler = Common(root, camera, out _);
        // PlayBtn is 1.5 by 1 units, so Clickable gives it a 150 by 100 pixel placeholder, one
        // unit below the centre.
        Clickable("PlayBtn", root, 0, -1, 1.5f, 1);
        // Corner objects are made at 0,0; the offset (0.6 in from the left, 0.6 down from the top)
        // is kept in the scaler's TopLeft list.
        Pin(scaler.TopLeft, Clickable("Rate", root, 0, 0, 1, 1), 0.6f, -0.6f);
        Pin(scaler.BotLeft, Clickable("Privacy", root, 0, 0, 1, 1), 0.6f, 0.6f);
        Pin(scaler.BotRight, Clickable("MoreApps", root, 0, 0, 1, 1), -0.6f, 0.6f);

        LoadingScript loading = Make("Loading", root, 0, -3, -1).AddComponent<LoadingScript>();
        Transform loadingFrame = Make("LoadingFrame", loading.transform, 0, 0, 0).transform;
        // At this scale a local offset of 150 inside the frame is 1.5 world units, so LeftestPos
        // and RightestPos of -150 and 150 fit a bar about 3 units wide if applied there.
        loadingFrame.localScale = new Vector3(0.01f, 0.01f, 1);
        loading.Loading = Make("LoadingBar", loadingFrame, 0, 0, 0).AddComponent<Image>();
        loading.LoadingText = Make("LoadingText", loading.transform, 0, 0.5f, 0);
        loading.LeftestPos = -150;
        loading.RightestPos = 150;

        // The panel sits at z -6, in front of the overlay at -5 and the banner at -2.
        RateAppScript rate = Make("RatePanel", root, 0, 0, -6).AddComponent<RateAppScript>();
        rate.BG = Panel("RateBG", rate.transform, "RateDialog");
        // GetChild(0) is the "RateDialog" object that Panel made hidden, so both buttons stay out
        // of sight until it is shown; RateNow goes left at -1 and CloseRate right at +1.
        UIButton("RateNow", rate.BG.transform.GetChild(0), -1, 0).onClick.AddListener(rate.RateApp);
        UIButton("CloseRate", rate.BG.transform.GetChild(0), 1, 0).onClick.AddListener(rate.CloseRateAppPanel);
        // RateUs is a UI button under the root, with no collider, and it opens the panel through
        // its listener.
        UIButton("RateUs", root, 0, 1).onClick.AddListener(rate.ActivateRateAppPanel);
    }

    /// <summary>
    /// LS makes no Manager and so relies on the one made in Cover.
    /// </summary>
    public static void LS()
    {
        Camera camera = MakeCamera();
        Transform root = new GameObject("LS").transform;
        SpriteScaler scaler = Common(root, camera, out _);
        for (int i = 0; i < Characters.Length; i++)
        {
            // i % 3 - 1 gives columns -1, 0, 1 at 1.8 units apart, and i / 3 gives row 0 or 1 at y
            // 2 or -1; Addie (i = 3) lands at -1.8, -1 and Bella (i = 4) at 0, -1.
            Clickable(Characters[i], root, (i % 3 - 1) * 1.8f, 2 - i / 3 * 3, 1.6f, 2.6f);
        }
        Clickable("AllGirls", root, 0, -3.4f, 2.4f, 0.9f);
        Pin(scaler.TopLeft, Clickable("Rate", root, 0, 0, 1, 1), 0.6f, -0.6f);
        Pin(scaler.BotLeft, Clickable("MoreApps", root, 0, 0, 1, 1), 0.6f, 0.6f);
        // A full-screen black sprite at z -4 that starts fully transparent; it has no collider, so
        // it never takes a press.
        Art("Black", root, 0, 0, -4, new Sprite("black", 1080, 1920)).color = new Color(0, 0, 0, 0);
    }

    public static void Dressup()
    {
        Camera camera = MakeCamera();
        Transform root = new GameObject("Dressup").transform;
        // The backdrop comes back through the out parameter so that the DressupManager can hold it
        // as BG.
        SpriteScaler scaler = Common(root, camera, out SpriteRenderer backdrop);
        Pin(scaler.TopLeft, Clickable("Done", root, 0, 0, 1, 1), 0.6f, -0.6f);

        DressupManager manager = Make("DressupManager", root, 0, 0, 0).AddComponent<DressupManager>();
        manager.BG = backdrop;
        // This is a fresh list, so changes to it leave Spacings as it is.
        manager.SecondaryButtonsSpacing = new List<int>(Spacings);
        manager.MainButtonsParent = Make("MainButtons", root, 0, -4, -1).AddComponent<Animator>();
        Transform firstSet = Make("FirstSet", manager.MainButtonsParent.transform, 0, 0, 0).transform;
        // With the default 1080x1920 screen and an orthographicSize of 5, the view is 5.625 units
        // wide, so a set 5.6 to the right of the first begins at about the edge of the screen.
        Transform secondSet = Make("SecondSet", manager.MainButtonsParent.transform, 5.6f, 0, 0).transform;
        manager.MainButtons = new List<SpriteRenderer>();
        for (int i = 0; i < Categories.Length; i++)
        {
            // Buttons are named "0" to "4"; i < 3 places them at x -1.2, 0 and 1.2 in FirstSet,
            // while i = 3 and 4 go to -1.2 and 0 in SecondSet.
            SpriteRenderer button = Clickable(i.ToString(), i < 3 ? firstSet : secondSet, (i % 3 - 1) * 1.2f, 0, 1, 1);
            buttonComponent states = button.gameObject.AddComponent<buttonComponent>();
            states.OnState = new Sprite(Categories[i] + "-on", 100, 100);
            states.OffState = new Sprite(Categories[i] + "-off", 100, 100);
            manager.MainButtons.Add(button);
        }
        // The two arrows share one place: one shows while the other hides.
        manager.SageataStanga = Clickable("Stanga", root, 2.35f, -4, 0.8f, 1).gameObject;
        // Both arrows stand at 2.35, -4, so only one may be active at a time; the right one is the
        // one visible at the start.
        manager.SageataDreapta = Clickable("Dreapta", root, 2.35f, -4, 0.8f, 1).gameObject;
        manager.SageataStanga.SetActive(false);
        // The Girl stands at x 0.6, the same x as every particle spawn position below.
        manager.Girl = Character("Girl", root, new Vector3(0.6f, 0.3f, 0));

        GameObject secondary = Make("SecondaryButtons", root, -1.8f, 0, -0.5f);
        secondary.AddComponent<Animator>();
        secondary.AddComponent<SecondaryButtonsAnimationManager>();
        ContentManager content = Make("Content", secondary.transform, 0, 0, 0).AddComponent<ContentManager>();
        content.SecondaryButtonsGlowParent = Make("Glow", secondary.transform, 0, 0, 0).transform;
        content.GoldColor = new Color(1, 0.84f, 0, 1);
        content.SecondaryButtons = new List<SpriteRenderer>();
        content.SecondaryButtonsGlow = new List<SpriteRenderer>();
        // y = 2.3 * (2 - k) stacks the buttons at 2.3, 0, -2.3 and -4.6; each glow shares its
        // button's y under the Glow parent.
        for (int k = 1; k <= Items; k++)
        {
            content.SecondaryButtons.Add(Clickable(k.ToString(), content.transform, 0, 2.3f * (2 - k), 1.8f, 2.8f));
            // 180 by 280 pixels is 1.8 by 2.8 units, the size of the button it lies behind; alpha
            // 0 keeps it hidden until its colour changes.
            SpriteRenderer glow = Art("Glow" + k, content.SecondaryButtonsGlowParent, 0, 2.3f * (2 - k), 0, new Sprite("glow", 180, 280));
            glow.color = new Color(1, 1, 1, 0);
            content.SecondaryButtonsGlow.Add(glow);
        }

        ParticleManager particles = Make("Particles", root, 0, 0, -3).AddComponent<ParticleManager>();
        particles.gameObject.AddComponent<ParticleSystem>();
        // Z -3 puts the spawn points in front of the Girl's layers, which lie between 0 and -0.11.
        particles.SpawnPositions = new List<Vector3> { new Vector3(0.6f, 2.5f, -3), new Vector3(0.6f, 0, -3), new Vector3(0.6f, 1, -3), new Vector3(0.6f, -0.8f, -3), new Vector3(0.6f, -1.5f, -3) };
        // One size per spawn position, five of each.
        particles.SpawnSizes = new List<float> { 1, 1.6f, 1.2f, 1.2f, 1.6f };
    }

    public static void AllGirls()
    {
        Camera camera = MakeCamera();
        Transform root = new GameObject("AllGirls").transform;
        SpriteScaler scaler = Common(root, camera, out _);
        Transform girls = Make("Girls", root, 0, -0.5f, 0).transform;
        AllGirlsManager manager = Make("AllGirlsManager", root, 0, 0, 0).AddComponent<AllGirlsManager>();
        GirlsMovement movement = manager.gameObject.AddComponent<GirlsMovement>();
        movement.camera = camera;
        manager.GirlsGo = new List<CharacterComponent>();
        movement.Girls = new List<GameObject>();
        for (int i = 0; i < Characters.Length; i++)
        {
            // Angles step by 72 degrees around a circle of radius 1.5 in the x-z plane; i = 0 sits
            // at z -1.5, the nearest to the camera, and i = 1 at about 1.43, 0, -0.46.
            float angle = i * 2 * MathF.PI / Characters.Length;
            CharacterComponent girl = Character(Characters[i], girls, new Vector3(1.5f * MathF.Sin(angle), 0, -1.5f * MathF.Cos(angle)));
            manager.GirlsGo.Add(girl);
            movement.Girls.Add(girl.gameObject);
        }
        // Physics.Raycast returns the nearest box, so inside this 5.6 by 7 area a press lands on
        // this collider at z -3 rather than on the backdrop at z 0; the characters have no
        // colliders.
        Make("GirlsCollider", root, 0, -0.5f, -3).AddComponent<BoxCollider>().size = new Vector3(5.6f, 7, 0.1f);

        ScreenShot screenShot = Make("ScreenShot", root, 0, 0, 0).AddComponent<ScreenShot>();
        screenShot.gameObject.AddComponent<CaptureAndSave>();
        // Common does not return the Sound object, so it is looked up by name among the active
        // objects.
        screenShot.GameObjectsToHide = new List<GameObject>
        {
            Pin(scaler.TopLeft, Clickable("Done", root, 0, 0, 1, 1), 0.6f, -0.6f),
            Pin(scaler.BotLeft, Clickable("SnapShot", root, 0, 0, 1, 1), 0.6f, 0.6f),
            Pin(scaler.BotRight, Clickable("ResetBtn", root, 0, 0, 1, 1), -0.6f, 0.6f),
            GameObject.Find("Sound")
        };
    }

    static Camera MakeCamera()
    {
        GameObject eye = new GameObject("Main Camera");
        // The tag is what lets Camera.main find this camera.
        eye.tag = "MainCamera";
        // At z -10, looking along +z, everything from z 0 forward is in view.
        eye.transform.localPosition = new Vector3(0, 0, -10);
        Camera camera = eye.AddComponent<Camera>();
        eye.AddComponent<CameraResolutionScript>();
        return camera;
    }

    /// <summary>
    /// The Manager, made in Cover and kept across scenes by FileManager.
    /// </summary>
    static void MakeManager()
    {
        GameObject manager = new GameObject("Manager");
        FileManager files = manager.AddComponent<FileManager>();
        // 5, from Characters.Length.
        files.NoCharacters = (uint)Characters.Length;
        files.CategoryNames = new List<string>(Categories);
        // Of the five categories, only hair is a default.
        files.DefaultCategoryNames = new List<string> { "hair" };

        GameManager game = manager.AddComponent<GameManager>();
        game.MoreAppsUrl = "https://example.com/more-apps";
        game.GameUrl = "https://example.com/dress-up";
        game.PrivacyPolicy = "https://example.com/privacy";

        AudioManager audio = manager.AddComponent<AudioManager>();
        audio.BgSoundAudioSource = manager.AddComponent<AudioSource>();
        audio.EffectsAudioSource = manager.AddComponent<AudioSource>();
        // The clips carry only names; AudioSource.Play prints that name.
        audio.LSsound = new AudioClip { name = "selectlevel" };
        audio.ButoaneCategoriiSound = new AudioClip { name = "categorii" };
        audio.ParticuleSound = new AudioClip { name = "particule" };
        audio.SnapShotSound = new AudioClip { name = "snapshot" };
        audio.SlideSound = new AudioClip { name = "slide" };

        manager.AddComponent<BannerControl>();
        manager.AddComponent<AdMob>();
        manager.AddComponent<LevelLoader>();
    }

    /// <summary>
    /// What every scene holds: the backdrop, the banner strip, the overlay, the sound button, the
    /// raycaster, the exit panel and the sprite scaler, which is returned for the corner objects.
    /// </summary>
    static SpriteScaler Common(Transform root, Camera camera, out SpriteRenderer backdrop)
    {
        // 1080 by 1920 pixels is 10.8 by 19.2 units, and the collider matches, so a press anywhere
        // on the backdrop hits something.
        backdrop = Art("BG", root, 0, 0, 0, new Sprite("cover", 1080, 1920));
        backdrop.gameObject.AddComponent<BoxCollider>().size = new Vector3(10.8f, 19.2f, 0.1f);

        // Tagged "Banner" at y -4.55 and z -2; its strip starts hidden.
        GameObject banner = Make("Banner", root, 0, -4.55f, -2);
        banner.tag = "Banner";
        Art("BannerStrip", banner.transform, 0, 0, 0, new Sprite("banner", 560, 90)).gameObject.SetActive(false);

        TranzitieManager overlay = Make("Tranzitie", root, 0, 0, -5).AddComponent<TranzitieManager>();
        Transform holder = Art("TranzitieHolder", overlay.transform, 0, 0, 0, new Sprite("overlay", 1080, 1920)).transform;
        // Each child lies 0.1 nearer than its parent: the frame at -0.1 and the bar at -0.2
        // relative to the holder.
        Transform chenar = Art("Chenar", holder, 0, -1, -0.1f, new Sprite("chenar", 300, 40)).transform;
        Art("Bar", chenar, 0, 0, -0.1f, new Sprite("bar", 40, 30));

        SpriteRenderer sound = Clickable("Sound", root, 0, 0, 1, 1);
        RaycasterScript raycaster = Make("Raycaster", root, 0, 0, 0).AddComponent<RaycasterScript>();
        raycaster.camera = camera;
        raycaster.SoundOn = new Sprite("SoundOn", 100, 100);
        raycaster.SoundOff = new Sprite("SoundOff", 100, 100);

        ExitAppScript exit = Make("ExitPanel", root, 0, 0, -6).AddComponent<ExitAppScript>();
        exit.BG = Panel("ExitBG", exit.transform, "ExitDialog");
        exit.YesBtn = UIButton("yes", exit.BG.transform.GetChild(0), -1, 0);
        exit.NoBtn = UIButton("no", exit.BG.transform.GetChild(0), 1, 0);
        // Hidden at the start; the raycaster holds it as ExitPanel.
        exit.gameObject.SetActive(false);
        raycaster.ExitPanel = exit.gameObject;

        SpriteScaler scaler = Make("SpriteScaler", root, 0, 0, 0).AddComponent<SpriteScaler>();
        scaler.camera = camera;
        scaler.Cover = backdrop.gameObject;
        scaler.GOToScale = new List<GameObject>();
        scaler.TopLeft = new List<SpriteScaler.Aligners>();
        scaler.TopRight = new List<SpriteScaler.Aligners>();
        scaler.BotRight = new List<SpriteScaler.Aligners>();
        scaler.BotLeft = new List<SpriteScaler.Aligners>();
        // Sound is pinned here, so each scene built through Common has it 0.6 in from the
        // top-right corner.
        Pin(scaler.TopRight, sound, 0.6f, -0.6f);
        return scaler;
    }

    static CharacterComponent Character(string name, Transform parent, Vector3 position)
    {
        Transform body = Make(name, parent, position.x, position.y, position.z).transform;
        CharacterComponent character = body.gameObject.AddComponent<CharacterComponent>();
        character.Body = Art("Body", body, 0, 0, 0, null);
        character.Components = new List<SpriteRenderer>();
        foreach (string category in Categories)
        {
            // Count + 1 is read before Add, so hair gets -0.01 and trousers -0.05, each later
            // category drawn in front of the one before.
            character.Components.Add(Art(category, body, 0, 0, -0.01f * (character.Components.Count + 1), null));
        }
        // Hand and Eye lie in front of every category layer; all these sprites start null.
        character.Hand = Art("Hand", body, 0, 0, -0.1f, null);
        character.Eye = Art("Eye", body, 0, 0, -0.11f, null);
        return character;
    }

    static GameObject Make(string name, Transform parent, float x, float y, float z)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static SpriteRenderer Art(string name, Transform parent, float x, float y, float z, Sprite sprite)
    {
        SpriteRenderer renderer = Make(name, parent, x, y, z).AddComponent<SpriteRenderer>();
        renderer.sprite = sprite;
        return renderer;
    }

    /// <summary>
    /// A sprite with a blank placeholder named after it and a collider of the given size.
    /// </summary>
    static SpriteRenderer Clickable(string name, Transform parent, float x, float y, float width, float height)
    {
        // Z is always -1, in front of the backdrop; the pixel size is the unit size times 100, cut
        // to an int, so 1.5 units becomes 150 pixels.
        SpriteRenderer renderer = Art(name, parent, x, y, -1, new Sprite(name, (int)(width * 100), (int)(height * 100)));
        // The collider is in units and matches the placeholder's bounds at 100 pixels per unit.
        renderer.gameObject.AddComponent<BoxCollider>().size = new Vector3(width, height, 0.1f);
        return renderer;
    }

    static GameObject Pin(List<SpriteScaler.Aligners> corner, SpriteRenderer renderer, float x, float y)
    {
        corner.Add(new SpriteScaler.Aligners { GO = renderer.gameObject, Distance = new Vector2(x, y) });
        // Returns the object so that callers can put pinned objects straight into lists, as
        // AllGirls does.
        return renderer.gameObject;
    }

    /// <summary>
    /// A see-through panel image whose first child, the dialog, is hidden.
    /// </summary>
    static Image Panel(string name, Transform parent, string dialog)
    {
        Image panel = Make(name, parent, 0, 0, 0).AddComponent<Image>();
        // Fully transparent and not a raycast target, so the panel itself neither shows nor
        // catches presses.
        panel.color = new Color(0, 0, 0, 0);
        panel.raycastTarget = false;
        // Callers reach this dialog with GetChild(0), so it must stay the panel's first child.
        Make(dialog, panel.transform, 0, 0, -0.1f).SetActive(false);
        return panel;
    }

    static Button UIButton(string name, Transform parent, float x, float y)
    {
        // Z -0.1 puts the button in front of its parent.
        GameObject button = Make(name, parent, x, y, -0.1f);
        button.AddComponent<Image>();
        return button.AddComponent<Button>();
    }
}
