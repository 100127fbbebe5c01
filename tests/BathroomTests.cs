/*
 * Drives the bathroom level through xUnit by building each scene by hand under a "Bathroom" root
 * and loading it. Each test then sends Unity messages such as OnMouseDown and OnMouseOver straight
 * to objects and steps engine frames itself. Load stores the diamond balance before anything is
 * built. Its callback adds each test's own objects after the shared camera, manager, toilet and
 * tools bar exist. The assertions check diamonds, the camera path index, guides, panels and which
 * objects end up destroyed.
 */
using UnityEngine;
using Xunit;

public class BathroomTests
{
    GameObject root, bar, brush, button;
    ToiletAnimator toilet;
    /// <summary>
    /// This reads the DiamondsManager singleton rather than PlayerPrefs, so it shows the balance
    /// after loading, not the value Load stored.
    /// </summary>
    static int Diamonds => DiamondsManager.Instance.diamonds;

    /// <summary>
    /// The parent defaults to root, and root is only set inside Load, so call this from the build
    /// callback or later.
    /// </summary>
    GameObject N(string name, GameObject parent = null, bool ui = false) => Build.Node(name, parent ?? root, ui);
    GameObject Hid(string name) => Scenes.Hidden(name, root, false);

    /// <summary>
    /// Order matters here: the fresh reset comes first and the balance is stored before any
    /// component exists. The build callback runs after the shared objects are made and before
    /// Play.Load.
    /// </summary>
    void Load(int diamonds, System.Action build)
    {
        Play.Fresh();
        PlayerPrefs.SetInt("Diamonds", diamonds);
        root = Build.Root("Bathroom");
        Scenes.PathCamera(root, "BathroomCamera", 5);
        N("Manager").Add<CleanGameManager>();
        toilet = N("Toilet").Add<ToiletAnimator>("toiletButtonGuide", Hid("ButtonGuide"), "toiletBrushGuide", Hid("BrushGuide"), "cleanPanel", Hid("Panel"));
        toilet.gameObject.Add<Animator>();
        bar = N("ToolsBar", N("Canvas", null, true), true);
        build();
        Play.Load("Bathroom", root);
    }

    /// <summary>
    /// brush and button are assigned inside the callback, so they are only set once Load has run
    /// it.
    /// </summary>
    void LoadToilet() => Load(100, () => { (brush = N("Brush")).Add<DragBrush>(); (button = N("Button")).Add<ToiletButton>(); });

    /// <summary>
    /// The speed is 0 while the toilet waits at a pause and 1 once the player's step has resumed
    /// it.
    /// </summary>
    float Speed => toilet.GetComponent<Animator>().speed;

    static void Send(GameObject go, params string[] names)
    {
        foreach (string name in names)
            go.SendMessage(name);
    }

    /// <summary>
    /// The icon is nested as bar/Panel/Slot/icon. WallsAndStains checks that the soap icon's third
    /// parent is the bar again after OnMouseUp.
    /// </summary>
    GameObject Icon(Tool tool) => N(tool + "", N("Slot", N("Panel", bar, true), true), true).Add<DragTool>("tool", tool).gameObject;

    GameObject Stain() => N("Stain").Add<MeshRenderer>("sharedMaterial", Build.Material("Water")).gameObject.Add<CleanWater>().gameObject;

    /// <summary>
    /// Hovers once per frame, alternating the pointer between x 900 and 905, so every frame after
    /// the first is a 5 px move. The loop stops early once the object reads as null, that is
    /// destroyed. For example, a stain survives 58 wiper hovers and the 59th removes it.
    /// </summary>
    static void Over(GameObject go, int times)
    {
        for (int i = 0; i < times && go != null; i++)
        {
            Input.mousePosition = new Vector3(900 + 5 * (i % 2), 500, 0);
            go.SendMessage("OnMouseOver");
            Engine.Frame();
        }
    }

    /// <summary>
    /// Each player step, the brush and then the button, must resume the animator paused at its
    /// guide. Moving to the next level then puts the camera at path index 1, spends all 5000
    /// diamonds and shows the clean panel.
    /// </summary>
    [Fact]
    public void ToiletSequence()
    {
        LoadToilet();
        Assert.Equal(LevelsSelectionScript.Instance.bathroomClip, AudioManager.Instance.music.clip);
        Assert.Equal(15, PlayerPrefs.GetInt("LastUnlockedLeve"));
        Assert.True(QuitAppManager.Instance.isPlaying);
        // Load stored 100, yet the balance reads 5000 once the level has loaded.
        Assert.Equal(5000, Diamonds);
        Send(toilet.gameObject, "ShowBrushGuide", "Pause");
        Assert.Equal(0, Speed);
        Send(brush, "OnMouseDown");
        Engine.Frame();
        Assert.True(brush == null && !toilet.toiletBrushGuide.activeSelf && Speed == 1);
        Send(toilet.gameObject, "ShowButonGuide", "Pause");
        Send(button, "OnMouseDown");
        Assert.True(!toilet.toiletButtonGuide.activeSelf && Speed == 1);
        Send(toilet.gameObject, "MoveToNextLevel");
        Assert.Equal(1, CameraOnPath.index);
        Assert.Equal(0, Diamonds);
        Assert.True(toilet.cleanPanel.activeSelf);
    }

    /// <summary>
    /// A step only counts if Pause has run after its guide. The brush, clicked with no pause,
    /// survives. The button, clicked after Pause and then ShowButonGuide, leaves speed 0 and its
    /// guide shown.
    /// </summary>
    [Fact]
    public void ToiletStepsWaitForThePauses()
    {
        LoadToilet();
        Send(toilet.gameObject, "ShowBrushGuide");
        Send(brush, "OnMouseDown");
        Engine.Frame();
        Assert.True(brush != null && toilet.toiletBrushGuide.activeSelf);
        Send(toilet.gameObject, "Pause", "ShowButonGuide");
        Send(button, "OnMouseDown");
        Assert.True(Speed == 0 && toilet.toiletButtonGuide.activeSelf);
    }

    [Fact]
    public void WallsAndStains()
    {
        CleanSmoke wall = null;
        GameObject stain = null, soap = null, menshafa = null, wiper = null;
        GameObject[] patches = new GameObject[2];
        Load(5000, () =>
        {
            GameObject w = N("Wall");
            w.Add<MeshRenderer>("sharedMaterial", Build.Material("Wall"));
            // Each patch starts with 0 particles and has a collider for the hovers to act on.
            for (int i = 0; i < 2; i++)
            {
                (patches[i] = N("Patch", w)).Add<ParticleSystem>("maxParticles", 0);
                patches[i].Add<BoxCollider>();
                patches[i].Add<soapOverWallRoom2>();
            }
            wall = w.Add<CleanSmoke>();
            stain = Stain();
            soap = Icon(Tool.soap);
            menshafa = Icon(Tool.menshafa);
            wiper = Icon(Tool.wiper);
        });
        Send(soap, "OnMouseDown");
        Assert.False(bar.activeSelf);
        // Ten hovers take a patch from 0 to 20 particles, and the wall counts as soaped only once
        // both patches have been hovered.
        Over(patches[0], 10);
        Assert.Equal(20, patches[0].GetComponent<ParticleSystem>().maxParticles);
        Assert.False(wall.hasSoapOn);
        Over(patches[1], 10);
        Assert.True(wall.hasSoapOn && patches[0].GetComponent<Collider>().enabled);
        Send(soap, "OnMouseUp");
        Assert.True(bar.activeSelf && soap.transform.parent.parent.parent == bar.transform);

        Send(menshafa, "OnMouseDown");
        // Ten menshafa hovers destroy a soaped patch. The first one removed shows the clean panel,
        // costs 555 diamonds and moves the camera to index 1.
        Over(patches[0], 10);
        Assert.True(patches[0] == null && toilet.cleanPanel.activeSelf);
        Assert.Equal(5000 - 555, Diamonds);
        Assert.Equal(1, CameraOnPath.index);
        Over(patches[1], 10);
        // Removing the last patch destroys the wall, yet the room is not clean until the stain is
        // gone too.
        Assert.True(wall == null && !CleanGameManager.Instance.isClean);
        Assert.Equal(5000 - 2 * 555, Diamonds);
        Send(menshafa, "OnMouseUp");

        Send(wiper, "OnMouseDown");
        Over(stain, 58);
        Assert.True(stain != null);
        Over(stain, 1);
        Assert.True(stain == null && CleanGameManager.Instance.isClean);
        Assert.Equal(5000 - 3 * 555, Diamonds);
        // Two seconds after the stain goes, the camera has reached path index 3.
        Engine.RunFor(2);
        Assert.Equal(3, CameraOnPath.index);
        Send(wiper, "OnMouseUp");
        Assert.False(wiper.activeSelf);
    }

    /// <summary>
    /// With only 100 diamonds, entering the stain with the wiper shows GuideToPlay. 100 hovers then
    /// leave the stain fully opaque (alpha 1) and the balance unchanged.
    /// </summary>
    [Fact]
    public void WiperWithTooFewDiamonds()
    {
        GameObject stain = null, wiper = null;
        Load(100, () => { stain = Stain(); wiper = Icon(Tool.wiper); });
        Send(wiper, "OnMouseDown");
        Send(stain, "OnMouseEnter");
        Assert.True(GameObject.Find("GuideToPlay").activeSelf);
        Over(stain, 100);
        Assert.Equal(1, stain.GetComponent<Renderer>().material.color.a);
        Assert.Equal(100, Diamonds);
    }

    /// <summary>
    /// The spray follows the pointer while dragged. Releasing it returns it to its start and
    /// restores path following. Spraying for long enough destroys it and both particle systems,
    /// shows Next, saves level 4 and spends every diamond.
    /// </summary>
    [Fact]
    public void Spray()
    {
        SprayScript spray = null;
        Load(5000, () => spray = N("Spray").Add<SprayScript>("nextBtn", Hid("Next"), "gasPs", Hid("Gas"),
            "fireFlysPS", N("Flies").Add<ParticleSystem>("maxParticles", 4), "fireFlysLightPS", N("Lights").Add<ParticleSystem>("maxParticles", 4)));
        ParticleSystem flies = spray.fireFlysPS, lights = spray.fireFlysLightPS;
        Vector3 start = spray.transform.position;
        // 960, 540 is the centre of the Screen's default 1920x1080.
        Input.mousePosition = new Vector3(960, 540, 0);
        Send(spray.gameObject, "OnMouseDown");
        Assert.True(spray.gasPs.activeSelf && !CameraOnPath.isFollowingPath);
        // 100 px right of centre is one unit along the camera's right at 100 px a unit. The first
        // drag must therefore put the spray at start + Vector3.right.
        Input.mousePosition = new Vector3(1060, 540, 0);
        // The loop is capped at 5000 frames so the test ends even if the spray is never destroyed,
        // and it leaves as soon as the spray is.
        for (int i = 0; i < 5000 && spray != null; i++)
        {
            Send(spray.gameObject, "OnMouseDrag");
            if (i == 0)
            {
                Assert.Equal(start + Vector3.right, spray.transform.position);
                // One release mid-drag checks the reset, and pressing again resumes spraying for
                // the rest of the loop.
                Send(spray.gameObject, "OnMouseUp");
                Assert.True(spray.transform.position == start && !spray.gasPs.activeSelf && CameraOnPath.isFollowingPath);
                Send(spray.gameObject, "OnMouseDown");
            }
            Engine.Frame();
        }
        Assert.True(spray == null && flies == null && lights == null && GameObject.Find("Next").activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("LastLevel"));
        Assert.True(CameraOnPath.isFollowingPath);
        Assert.Equal(0, Diamonds);
    }
}
