// The scenes the host loads, built as Unity would deserialize them: the promo's skip button, the level menu with
// the persistent managers and the loading screen, and the Kitchen level. Art is blank placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Scene 0: the promo's skip button, hidden (clear) until SkipPromoScript shows it.</summary>
    public static Button Promo()
    {
        // The root stays inactive while its components are added, so nothing wakes before Add sets
        // its fields; activating the root wakes them all at once.
        GameObject root = Build.Root("PromoCanvas");
        GameObject skip = Build.Node("SkipButton", root, true);
        skip.Add<Image>("color", Color.clear);
        SkipPromoScript script = skip.Add<SkipPromoScript>();
        Button button = skip.Add<Button>();
        button.onClick.AddListener(script.OnClick_SkipPromo);
        root.SetActive(true);
        return button;
    }

    /// <summary>Scene 1: the managers, a button choosing the level, and the loading screen that activates
    /// levelRoot. Returns the level button.</summary>
    public static Button Menu(string level, GameObject levelRoot)
    {
        // Each manager gets its own inactive root, and all of them are activated together at the
        // end, after every serialized field in the menu is set. Add takes name and value pairs, so
        // here music and sfx get their own AudioSources, and the mute button's Image gets its two
        // sprites.
        GameObject audio = Build.Root("AudioManager");
        GameObject music = Build.Node("Music", audio, false, "Music");
        GameObject sfx = Build.Node("Sfx", audio);
        GameObject muteButton = Build.Node("MuteButton", audio, true);
        audio.Add<AudioManager>("music", music.Add<AudioSource>(), "sfx", sfx.Add<AudioSource>(),
            "button", muteButton.Add<Image>(), "mutedSprite", new Sprite { name = "Muted" }, "unmutedSprite", new Sprite { name = "Unmuted" });

        GameObject levels = Build.Root("LevelsSelection");
        levels.Add<LevelsSelectionScript>("promoClip", Build.Clip("Promo", 30), "dogClip", Build.Clip("Dog", 60),
            "bathroomClip", Build.Clip("Bathroom", 60), "kitchenClip", Build.Clip("Kitchen", 60));
        GameObject quit = Build.Root("QuitAppManager");
        quit.Add<QuitAppManager>();
        GameObject ads = Build.Root("AdsManager");
        ads.Add<AdsManager>();

        GameObject canvas = Build.Root("Canvas");
        Build.Node("PointsText", canvas, true).Add<Text>();
        Build.Node("Particle System-crystals blue", canvas).Add<ParticleSystem>();
        GameObject diamonds = Build.Node("DiamondsManager", canvas, true);
        Build.Node("ButtonsCanvas", diamonds, true);
        GameObject neededText = Build.Root("NeededPointsText");
        // The needed-points text is passed to Engine.Asset and handed to DiamondsManager as
        // neededPointsTextPrefab; its components are added after it is made active.
        Engine.Asset(neededText);
        neededText.SetActive(true);
        neededText.Add<TMPro.TextMeshProUGUI>();
        neededText.Clips("NeededPointsAnimation", 1f);
        neededText.Add<DestroyAfter>();
        // The panels, guide and exit button start inactive through Hidden, so DiamondsManager
        // decides when to show them; only TopLeftButton is active.
        diamonds.Add<DiamondsManager>("guideToPlay", Hidden("GuideToPlay", diamonds),
            "dialogEmptyDiamonds", Hidden("DialogEmptyDiamonds", diamonds), "playOrBuyPanel", Hidden("PlayOrBuyPanel", diamonds),
            "exitButton", Hidden("ExitButton", diamonds), "topLeftButton", Build.Node("TopLeftButton", diamonds, true).Add<Button>(),
            "neededPointsTextPrefab", neededText, "effect", Build.Clip("Diamonds"));

        GameObject loadingScreen = Build.Node("LoadingScreen", canvas, true);
        GameObject loading = Build.Node("Loading", Build.Node("Panel", loadingScreen, true), true);
        Build.Node("Percentage", Build.Node("Bar", loading, true).Add<Image>("fillAmount", 0f).gameObject, true).Add<Text>();
        // levelToLoad is the inactive level root from the caller. The loading screen is
        // deactivated right after, and SetLevel activates it later.
        loading.Add<LoadingScript>("levelToLoad", levelRoot);
        loadingScreen.SetActive(false);
        GameObject levelButton = Build.Node(level + "Button", canvas, true);
        LevelsManager levelsManager = levelButton.Add<LevelsManager>("loadingScreen", loadingScreen);
        Button button = levelButton.Add<Button>();
        // The lambda captures level, so this button passes that exact name to SetLevel.
        button.onClick.AddListener(() => levelsManager.SetLevel(level));

        // The roots wake in this order: audio, levels, quit, ads, then canvas.
        foreach (GameObject root in new[] { audio, levels, quit, ads, canvas })
            root.SetActive(true);
        return button;
    }

    /// <summary>An inactive object under parent: a panel or guide that the game shows.</summary>
    public static GameObject Hidden(string name, GameObject parent, bool ui = true)
    {
        GameObject go = Build.Node(name, parent, ui);
        go.SetActive(false);
        return go;
    }

    /// <summary>A camera tagged tag that follows a path of count points, a unit apart along z.</summary>
    public static CameraOnPath PathCamera(GameObject level, string tag, int count)
    {
        // The points are local children at (0, 1, i); with count 5 they sit at height 1 with z
        // from 0 to 4.
        GameObject path = Build.Node("Path", level);
        for (int i = 0; i < count; i++)
            Build.Node("Point" + i, path).transform.localPosition = new Vector3(0, 1, i);
        // The camera object is both named and tagged with tag, so code that looks cameras up by
        // tag finds it.
        GameObject camera = Build.Node(tag, level, false, tag);
        camera.Add<Camera>();
        // pathContainer receives the path's transform, whose children are the points.
        return camera.Add<CameraOnPath>("pathContainer", path.transform);
    }

    /// <summary>The Kitchen level, inactive until the loading screen activates it.</summary>
    public static GameObject Kitchen()
    {
        // The kitchen stays inactive until LoadingScript activates it, which happens after
        // SetLevel has set levelsName, so its scripts read the chosen level when they wake.
        GameObject kitchen = Build.Root("Kitchen");
        PathCamera(kitchen, "KitchenCamera", 5);
        GameObject guides = Build.Node("Guides", kitchen);
        for (int i = 0; i < 4; i++)
            Build.Node("Guide" + i, guides);
        // GuidesManager goes on a Guides node holding four child guides.
        guides.Add<GuidesManager>();
        GameObject sceneAnimation = Build.Node("SceneAnimation", kitchen);
        sceneAnimation.Add<WaterAnimationScript>("game", Hidden("Game", kitchen, false));
        kitchen.Add<KitchenManager>("sceneAnimator", sceneAnimation.Add<Animator>(),
            "washDishesPanel", Hidden("WashDishesPanel", kitchen), "sofraPanel", Hidden("SofraPanel", kitchen));
        GameObject tap = Build.Node("Tap", kitchen);
        // Each BoxCollider lets its object receive mouse clicks, which the host imitates by
        // sending OnMouseDown.
        tap.Add<BoxCollider>();
        tap.Add<WaterOff>("waterParticle", Build.Node("Water", tap), "waterAnimator", Build.Node("Sink", kitchen).Add<Animator>(),
            "waterEffect", Build.Clip("Water"));
        GameObject knob = Build.Node("StoveKnob", kitchen);
        knob.Add<BoxCollider>();
        knob.Add<GazLevel>("fire", Build.Node("Fire", kitchen), "washDishesTutorial", Hidden("WashTutorial", kitchen), "effect", Build.Clip("Knob"));
        return kitchen;
    }
}
