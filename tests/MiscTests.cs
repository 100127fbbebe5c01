/*
 * Exercises the smaller scripts around the game: sharing and rating, the mini-game loader, the
 * debugger, scene and URL loaders, the camera switch, time scale and quality, timed effects,
 * render effects, and the demo effect and prefab makers. The helpers build nodes, turn nodes into
 * prefab assets, reset play around a root named R and step frames. Press holds a key for one frame
 * and releases it on the next. Shown uses Single, so it throws unless exactly one banner is shown.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using Xunit;
using static System.Math;
using static Xunit.Assert;

public class MiscTests
{
    static GameObject N(string n, GameObject p = null) => Build.Node(n, p);
    static GameObject Prefab(string n) => Engine.Asset(N(n));
    static GameObject Root() { Play.Fresh(); return Build.Root("R"); }
    static void F(int n = 1) => Engine.Frames(n);
    static void Press(KeyCode k) { Input.SetKey(k, true); F(); Input.SetKey(k, false); F(); }
    static AdPosition Shown() => BannerView.All.Single(b => b.IsShown).Position;
    static void Scroll(float v, int n) { Input.SetAxis("Mouse ScrollWheel", v); F(n); }

    [Fact]
    public void ShareInRoom2TidyRateAndLinks()
    {
        var r = Root();
        var gm = r.Add<GameManager>("coloringPanel", N("C", r), "cleaningPanel", N("K", r), "levelsPanel", N("L", r));
        r.Add<TidyUpManager>(); r.Add<RateMyAppAdvanced>();
        var ui = r.Add<UIManager>("rateUrl", "rate", "moreGamesUrl", "more");
        var share = r.Add<CaptureAndShare>("camEffect", Build.Clip("Cam"));
        Play.Load("Room2", r);
        // After two ChooseLevel calls, sharing hides every banner, pauses time and plays the
        // camera sound. One frame later the sheet is open with a 1920 px image, time runs again
        // and the top banner returns.
        gm.ChooseLevel(); gm.ChooseLevel(); share.ShareSocialMedia();
        DoesNotContain(BannerView.All, b => b.IsShown);
        Equal((0f, "Cam"), (Time.timeScale, AudioManager.Instance.sfx.lastOneShot.name));
        F();
        var s = NPBinding.Sharing.ShownSheet;
        Contains("روز", s.Text);
        Equal((1920, 1f, AdPosition.Top), (s.AttachedImage.width, Time.timeScale, Shown()));
        // After a third ChooseLevel, sharing brings back the bottom banner instead.
        gm.ChooseLevel(); share.ShareSocialMedia(); F();
        Equal(AdPosition.Bottom, Shown());
        // Away from Android, RateMyApp opens nothing. On Android it opens the sheet's URL, and the
        // UI buttons open their own URLs, in call order.
        share.RateMyApp();
        Empty(Application.openedURLs);
        Application.platform = RuntimePlatform.Android;
        share.RateMyApp(); ui.RateAppOnClick(); ui.MoreGamesOnClick();
        Equal(new[] { s.URL, "rate", "more" }, Application.openedURLs);
        var rate = NPBinding.Utility.RateMyApp;
        rate.AskForReviewNow();
        Equal("My own localised message", rate.ShownMessage);
    }

    [Fact]
    public void MiniGameOpensUntilFailedEvent()
    {
        var r = Root();
        var mini = Prefab("M"); mini.Add<FailedLevelUnloading>();
        var loader = r.Add<MiniGameLoader>("miniGamePrefab", mini);
        r.SetActive(true);
        // A second LoadGame while one mini game is open adds none, and FailedEvent destroys the
        // open one after a frame.
        loader.LoadGame(); loader.LoadGame();
        Single(Object.FindObjectsOfType<FailedLevelUnloading>());
        var open = GameObject.Find("MiniGame (Clone)");
        open.SendMessage("FailedEvent"); F();
        True(open == null);
    }

    [Fact]
    public void DebuggerLogsAndSecondGoes()
    {
        Play.Fresh();
        var line = Prefab("L"); line.Add<Text>();
        Debugger Make() { var r = Build.Root("D"); var d = r.Add<Debugger>("content", N("C", r).transform, "textPrefab", line); r.SetActive(true); return d; }
        var d = Make();
        // Log with one argument goes only to the Unity log, under the Unkown Source prefix.
        // LogToIndex at 1 puts Gaz before Dog, because header 0 and Dog 1 become header 0, Gaz 1,
        // Dog 2.
        d.Log("hi"); d.Log("Dog", "wet"); d.LogToIndex("Gaz", "on", 1);
        // A second Debugger removes itself, and the first one survives the scene load.
        var second = Make(); F();
        True(second == null);
        SceneManager.LoadScene("Menu"); F();
        Same(d, Debugger.Instance);
        Equal("<color=CYAN><b>Debugger:</b></color> \n<color=#e74c3c><b>Gaz:</b></color> on\n<color=#e67e22><b>Dog:</b></color> wet",
            string.Concat(d.content.GetComponentsInChildren<Text>().Select(t => t.text)));
        Contains("Unkown Source: hi", Debug.lines);
    }

    [Fact]
    public void SceneUrlResetMenuCopyCameraSwitch()
    {
        var r = Root();
        var loaded = "";
        SceneManager.sceneLoaded += (s, m) => loaded += s.name;
        var pause = N("P", r).Add<PauseMenu>();
        var loader = r.Add<SceneAndURLLoader>();
        r.SetActive(true);
        // Loading a scene while paused sets the time scale back to 1, and the loader is gone a
        // frame later.
        pause.MenuOn(); loader.LoadURL("url"); loader.SceneLoad("Level");
        Equal(1, Time.timeScale);
        F(); True(loader == null);
        // LevelReset reloads the Level scene, so the load log reads Level twice.
        N("Reset").Add<LevelReset>().OnPointerClick(null); F();
        Equal(("LevelLevel", "url"), (loaded, Application.openedURLs.Single()));
        r = Build.Root("R");
        r.Add<MenuSceneLoader>("menuUI", Prefab("M"));
        GameObject[] cams = { N("A", r), Scenes.Hidden("B", r), Scenes.Hidden("C", r) };
        var text = N("T", r).Add<Text>();
        var sw = r.Add<CameraSwitch>("objects", cams, "text", text);
        r.SetActive(true);
        Equal("A", text.text);
        Single(Object.FindObjectsOfType<GameObject>(), g => g.name == "M(Clone)");
        // Each NextCamera leaves exactly one camera active and writes its name to the text,
        // wrapping from C back to A.
        foreach (string n in new[] { "B", "C", "A" })
        {
            sw.NextCamera(); Equal(new[] { n, n }, cams.Where(c => c.activeSelf).Select(c => c.name).Prepend(text.text));
        }
    }

    [Fact]
    public void ScrollTimeScaleQuitAndQuality()
    {
        var r = Root();
        var label = r.Add<TMPro.TextMeshProUGUI>(); r.Add<AdjustTimeScale>();
        var probe = r.Add<ReflectionProbe>("enabled", false);
        (int, int, bool) Q() => (QualitySettings.GetQualityLevel(), probe.renderCount, probe.enabled);
        SystemInfo.systemMemorySize = 1024; r.Add<QualityScript>();
        r.SetActive(true);
        // Scrolling up from 1 stays at 1. Twelve frames down reach the 0.1 floor, with
        // fixedDeltaTime following as 0.02 × 0.1 = 0.002, and one step up gives 0.2.
        Scroll(1, 1);
        Equal((1f, 0.02f, "Time Scale : 1"), (Time.timeScale, Time.fixedDeltaTime, label.text));
        Scroll(-1, 12);
        Equal((0.1, 0.002, "Time Scale : 0.1"), (Round(Time.timeScale, 4), Round(Time.fixedDeltaTime, 4), label.text));
        Scroll(1, 1);
        Equal("Time Scale : 0.2", label.text);
        // Quitting restores time scale 1 and fixedDeltaTime 0.02.
        Application.Quit();
        Equal((1f, 0.02f, (0, 0, false)), (Time.timeScale, Time.fixedDeltaTime, Q()));
        // With 1024 MB the quality stays 0 and the probe stays off. With 4096 MB it becomes 1, and
        // the probe is enabled and rendered once.
        SystemInfo.systemMemorySize = 4096; N("Q").Add<QualityScript>(); F();
        Equal((1, 1, true), Q());
    }

    [Fact]
    public void TimedEffects()
    {
        var r = Root();
        var rot = N("R", r).Add<Rotator>("speed", 90f).transform;
        var guide = N("G", r).Add<GuideItem>().transform;
        var light = r.Add<Light>("intensity", 2f); r.Add<csLightIntancityControl>("_light", light);
        var fx = N("Fx", r);
        var ps = fx.Add<ParticleSystem>(); var sub = N("S", fx).Add<ParticleSystem>();
        var move = fx.Add<CFX_Demo_Translate>(); fx.Add<CFX_AutoStopLoopedEffect>("effectDuration", 1f);
        var pop = N("P", r);
        var anim = pop.Clips("Pop", 1f); pop.Add<startAnimation>();
        GameObject late = N("L", r), needed = N("N", r);
        late.Add<DestroyAfter>(); needed.Clips("NeededPointsAnimation", 1f); needed.Add<DestroyAfter>();
        r.SetActive(true);
        F(30);
        // 45° at 90°/s means 30 frames make 0.5 s, so each frame is 1/60 s.
        Equal((45, 0.19), (Round(rot.localEulerAngles.z), Round(guide.position.y, 2)));
        True(ps.isPlaying && move.enabled && anim.isPlaying);
        F(45);
        // By 1.25 s the effect, its sub-system, the mover and the Pop clip have stopped, and the
        // light has dropped from 2 to 1.2. The object with a 1 s clip is destroyed, while the one
        // without a clip remains.
        Equal((false, false, false, false, 1.2), (ps.isPlaying, sub.isPlaying, move.enabled, anim.isPlaying, Round(light.intensity, 1)));
        True(needed == null && late != null);
        F(90);
        // By 2.75 s the guide sits at 0.1, the light is out and the object without a clip is
        // destroyed too.
        Equal((0.1, 0f, true), (Round(guide.position.y, 1), light.intensity, late == null));
        // Enabling the object again restarts Pop.
        pop.SetActive(false); pop.SetActive(true);
        True(anim.isPlaying);
    }

    [Fact]
    public void RenderEffects()
    {
        var r = Root();
        var cam = N("Cam", r).Add<Camera>(); cam.gameObject.Add<GlowComposite>();
        var glow = Build.Material("G");
        r.Add<GlowColorAnimation>("colorA", Color.black, "colorB", Color.white, "speed", 0.5f, "glowMaterial", glow);
        var obj = N("O", r);
        var rend = obj.Add<MeshRenderer>("sharedMaterials", new[] { Build.Material("A"), Build.Material("B") });
        string Mats() => string.Join(",", rend.sharedMaterials.Select(m => m.name));
        N("P", obj).Add<MeshRenderer>();
        var cmd = obj.Add<GlowObjectCmd>("GlowColor", Color.red);
        var target = obj.Add<TargetMaterial>("fadeMaterial", Build.Material("F"));
        var video = N("V", r); video.Add<MeshRenderer>(); video.Add<VideoScript>();
        var player = video.Add<UnityEngine.Video.VideoPlayer>(); var audio = video.Add<AudioSource>();
        var img = N("I", r).Add<Image>("color", Color.clear); var fade = img.gameObject.Add<Fader>("isFading", true);
        r.SetActive(true);
        // TargetMaterial puts the fade material into both slots from the start.
        Equal("F,F", Mats());
        F();
        // After one frame the glow pass has blitted from a 960 px render texture that is not
        // created, and the camera keeps no target texture.
        var rt = (RenderTexture)Graphics.lastBlit.source;
        Equal((960, false, null), (rt.width, rt.IsCreated(), cam.targetTexture));
        // GlowObjectCmd picks up its own renderer and its child's, giving 2, and registers itself
        // with GlowController.
        Equal((0.17, true, 0.75f, Color.red, 2), (Round(img.color.a, 2), player.isPlaying, audio.volume, cmd.CurrentColor, cmd.Renderers.Length));
        Equal(new[] { cmd }, GlowController.glowObjects);
        F(59);
        // After 60 frames the glow colour's green channel is 0.5.
        Equal(0.5, Round(glow.GetColor("_GlowColorMult").g, 3));
        // SetMaterial restores instances of the original A and B materials.
        target.SetMaterial();
        Equal("A (Instance),B (Instance)", Mats());
        F(20);
        // After 80 frames the fade has finished at alpha 0.001.
        Equal((false, 0.001), (fade.isFading, Round(img.color.a, 3)));
    }

    [Fact]
    public void DemoEffectsAndPrefabMaker()
    {
        var r = Root();
        var fx = Prefab("Fx"); fx.Add<csDestroyEffect>();
        var text = r.Add<GUIText>();
        r.Add<csDemoSceneCode>("EffectNames", Enumerable.Range(0, 3).Select(i => "E" + i).ToArray(), "Effect2Names", new[] { "E1" },
            "Effect", Enumerable.Repeat(fx.transform, 3).ToArray(), "Text1", text);
        GameObject maker = N("M", r), keeper = N("K", r);
        maker.transform.position = Vector3.right;
        maker.Add<csPrefebMake>("MakePrefeb", Prefab("S").transform, "DeadTime", 1f);
        keeper.Add<csPrefebMake>("MakePrefeb", Prefab("S").transform);
        r.SetActive(true); F();
        Transform first = maker.transform.GetChild(0), kept = keeper.transform.GetChild(0);
        Equal(Vector3.right, first.position);
        // C and X step forward and Z steps back, wrapping around: 1:E0, 2:E1, 1:E0, 3:E2, 1:E0. E1
        // is listed in Effect2Names and spawns at 0.2 instead of 5, and only one effect exists at
        // a time.
        foreach (var (key, shown, y) in new[] { (KeyCode.C, "1:E0", 5f), (KeyCode.X, "2:E1", 0.2f), (KeyCode.Z, "1:E0", 5), (KeyCode.Z, "3:E2", 5), (KeyCode.X, "1:E0", 5) })
        {
            Press(key); Equal((shown, y), (text.text, Object.FindObjectsOfType<csDestroyEffect>().Single().transform.position.y));
        }
        // The maker with DeadTime 1 replaces its first instance within 60 frames, while the keeper
        // without one keeps its own.
        F(60);
        True(first == null && maker.transform.GetChild(0) != null && keeper.transform.GetChild(0) == kept);
    }
}
