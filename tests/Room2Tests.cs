/*
 * Builds a Room2 scene by hand, loads it through the menu and then forces a starting game state.
 * The scene has a path camera, four fires that share one extinguisher, three replaceable objects,
 * two smoke patches with two soap walls each, and soap and mop tool icons. The tests drive the
 * phases extinguish, replace, clean and color, and check diamonds, the camera path index, audio
 * and which objects are active. Load must run first in every test, because it resets the engine
 * and fills every field.
 */
using UnityEngine;
using Xunit;
using S = GameManager.GameState;

public class Room2Tests
{
    GameObject colorP, cleanP, next, panel, guide, ext, enable, spray, g1;
    Transform[] fires = new Transform[4];
    OnReplaceObject[] reps = new OnReplaceObject[3];
    GameObject[][] objs = new GameObject[3][], tgts = new GameObject[3][];
    soapOverWallRoom2[] wall = new soapOverWallRoom2[4];
    CleanSmoke[] smokes = new CleanSmoke[2];
    DragTool soap, mop;
    static DiamondsManager D => DiamondsManager.Instance;
    static GameManager G => GameManager.Instance;
    static AudioManager A => AudioManager.Instance;
    static GameObject N(string n, GameObject p) => Build.Node(n, p);
    /// <summary>
    /// Hidden objects made under the given parent.
    /// </summary>
    static GameObject H(string n, GameObject p) => Scenes.Hidden(n, p, false);
    static ParticleSystem P(GameObject p) => N("PS", p).Add<ParticleSystem>();
    /// <summary>
    /// A hidden target whose renderer and collider both start off, so a swap can be checked by
    /// their being turned on.
    /// </summary>
    static GameObject Target(GameObject p) => H("T", p).Add<MeshRenderer>("enabled", false).gameObject.Add<BoxCollider>("enabled", false).gameObject;
    /// <summary>
    /// Each icon is nested Bar/R/S/Icon under the cleaning panel.
    /// </summary>
    DragTool Icon(Tool t) => Build.Node("Icon", N("S", N("R", N("Bar", cleanP))), true).Add<DragTool>("tool", t);

    /// <summary>
    /// Diamonds are stored before the level loads; the state is forced after loading, since loading
    /// sets its own state.
    /// </summary>
    void Load(int diamonds = 5000, S s = S.extinguish)
    {
        Play.Fresh(); PlayerPrefs.SetInt("Diamonds", diamonds);
        GameObject r = Build.Root("Room2");
        Scenes.PathCamera(r, "Room2Camera", 9);
        r.Add<GameManager>("coloringPanel", colorP = H("Color", r), "cleaningPanel", cleanP = H("Clean", r),
            "nextButton", next = H("Next", r), "room2Clip", Build.Clip("Room2"));
        r.Add<CleanGameManager>(); N("TidyUp", r).Add<TidyUpManager>();
        soap = Icon(Tool.soap); mop = Icon(Tool.menshafa);
        spray = H("Spray", ext = H("Ext", r)); g1 = H("Guide", r);
        for (int i = 0; i < 4; i++)
        {
            var f = (fires[i] = N("Fire", r).Add<MeshRenderer>().transform).gameObject;
            // Every fire starts with a light intensity of 2 and has four particle systems, both
            // guides point at g1, and all fires list the same extinguisher.
            f.Add<FireIntinsity>("light", f.Add<Light>("intensity", 2f), "fireFlames", P(f), "smoke", P(f), "basePS", P(f),
                "sparks", P(f), "guide01", g1, "guide02", g1, "fireExtings", new[] { ext.transform });
        }
        ext.Add<FireExtinguisher>("fire", fires, "ps", new[] { spray }, "effect", Build.Clip("Spray"));
        (enable = N("Enable", r)).Add<EnableExting>("exting", ext);

        panel = H("Replace", r); guide = N("Guide", r);
        for (int i = 0; i < 3; i++)
            reps[i] = Build.Node("Old", r, false, i < 2 ? "MustReplace" : "").Add<OnReplaceObject>("replacePanel", panel, "guide", guide,
                "objects", objs[i] = new[] { H("New", r), H("New", r) }, "targets", tgts[i] = new[] { Target(r), Target(r) });
        for (int i = 0; i < 4; i++)
        {
            // Even indexes create a smoke, so smokes[0] holds walls 0 and 1 and smokes[1] holds
            // walls 2 and 3; every wall starts at 0 particles.
            if (i % 2 == 0)
                (smokes[i / 2] = N("Smoke", r).Add<CleanSmoke>()).gameObject.Add<MeshRenderer>("sharedMaterial", Build.Material("Smoke"));
            wall[i] = N("Soap", smokes[i / 2].gameObject).Add<ParticleSystem>("maxParticles", 0).gameObject
                .Add<BoxCollider>().gameObject.Add<soapOverWallRoom2>();
        }
        Play.Load("Room2", r);
        G.CurrentGameState = s;
    }

    void Drag(int n)
    {
        // Moves the cursor one pixel diagonally per frame, and stops early once the extinguisher
        // has been destroyed.
        for (; n > 0 && ext != null; n--, Engine.Frame())
        {
            Input.mousePosition += Vector3.one;
            ext.SendMessage("OnMouseDrag");
        }
    }

    /// <summary>
    /// Sends OnMouseOver for n frames and returns the particle count that the soap and mop change.
    /// </summary>
    static int Over(soapOverWallRoom2 p, int n)
    {
        var ps = p.GetComponent<ParticleSystem>();
        for (; n > 0; n--, Engine.Frame())
            p.SendMessage("OnMouseOver");
        return ps.maxParticles;
    }

    [Fact]
    public void ExtinguisherPutsOutTheFires()
    {
        Load(100);
        AudioSource sfx = A.sfx;
        Assert.Equal((2000, null), (D.diamonds, A.music.clip));
        enable.SendMessage("OnMouseDown"); Engine.Frame();
        // Enabling the extinguisher costs 100 (2000 to 1900), moves the camera to index 1,
        // destroys Enable and shows the extinguisher.
        Assert.Equal((1900, 1, true), (D.diamonds, CameraOnPath.index, enable == null && ext.activeSelf));
        ext.SendMessage("OnMouseDown"); Drag(10);
        // After ten frames only the first fire has dimmed, from 2 to about 1.8, so the fires are
        // worked on one at a time.
        Assert.True(spray.activeSelf && sfx.isPlaying && ext.transform.localPosition != Vector3.zero && fires[1].GetComponent<Light>().intensity == 2);
        Assert.InRange(fires[0].GetComponent<Light>().intensity, 1.79f, 1.81f);
        ext.SendMessage("OnMouseUp");
        Assert.False(spray.activeSelf || sfx.isPlaying || ext.transform.localPosition != Vector3.zero);
        // A long spray is expected to put out all four fires, destroy the extinguisher and start
        // the replace phase at index 3 with the Room2 music.
        ext.SendMessage("OnMouseDown"); Drag(1000);
        Assert.True(ext == null && g1.activeSelf && !sfx.isPlaying);
        Assert.All(fires, f => Assert.False(f.GetComponent<Renderer>().enabled));
        Assert.Equal((0, S.replace, 3, "Room2"), (D.diamonds, G.CurrentGameState, CameraOnPath.index, A.music.clip.name));
    }

    [Fact]
    public void ExtinguisherStaysBeforeThePromo()
    {
        Load();
        // Without the promo flag, the extinguisher is expected to stay where it is and the fire
        // not to dim, while enabling still costs 100.
        PlayerPrefs.SetInt("didWatchPromo", 0);
        enable.SendMessage("OnMouseDown");
        Vector3 at = ext.transform.localPosition = Vector3.one;
        ext.SendMessage("OnMouseDown"); Drag(3);
        ext.SendMessage("OnMouseUp");
        Assert.Equal((at, 4900, 2f), (ext.transform.localPosition, D.diamonds, fires[0].GetComponent<Light>().intensity));
    }

    [Fact]
    public void TwoMustReplaceSwapsMoveToClean()
    {
        Load();
        // Outside the replace state the click does not open the panel.
        reps[0].SendMessage("OnMouseUp");
        Assert.False(panel.activeSelf);
        G.CurrentGameState = S.replace;
        reps[0].SendMessage("OnMouseUp");
        Assert.True(panel.activeSelf);
        reps[0].OnClickButtonReplace(1);
        Assert.False(reps[0].gameObject.activeSelf || guide.activeSelf || objs[0][0].activeSelf);
        Assert.True(objs[0][1].activeSelf && tgts[0][1].activeSelf);
        // The first swap costs 1000 and shows the chosen object and its target.
        Assert.Equal((4000, S.replace), (D.diamonds, G.CurrentGameState));
        reps[1].OnClickButtonReplace(0);
        // Swapping the second MustReplace object ends the replace phase, moving to clean at index
        // 2.
        Assert.Equal((2, S.clean, 2), (TidyUpManager.importantCounter, G.CurrentGameState, CameraOnPath.index));
        reps[2].OnClickButtonReplace(1);
        GameObject t = tgts[2][1];
        Assert.True(cleanP.activeSelf && t.activeSelf && t.GetComponent<Collider>().enabled && t.GetComponent<Renderer>().enabled);
        // By the third swap the diamonds are down to 2000.
        Assert.Equal((2000, false), (D.diamonds, reps[2].gameObject.activeSelf));
    }

    [Fact]
    public void WallsSoapedWipedThenColored()
    {
        Load(5000, S.clean);
        soap.OnMouseDown();
        // Soap adds 15 particles per frame; at 30 the wall's collider turns off and the smoke's
        // alpha drops to 0.4.
        Assert.Equal((15, 30), (Over(wall[0], 1), Over(wall[0], 1)));
        Assert.Equal((false, 0.4f), (wall[0].GetComponent<Collider>().enabled, smokes[0].GetComponent<Renderer>().material.color.a));
        Over(wall[1], 2);
        // Once both walls of a smoke are soaped, their colliders are on again.
        Assert.True(smokes[0].hasSoapOn && wall[0].GetComponent<Collider>().enabled);
        Over(wall[2], 2); Over(wall[3], 2);
        soap.OnMouseUp(); mop.OnMouseDown();
        // The mop removes 5 per frame, 30 down to 0 in six frames, and then destroys the wall but
        // not the smoke.
        Assert.Equal((5, 0), (Over(wall[0], 5), Over(wall[0], 1)));
        Assert.True(wall[0] == null && smokes[0] != null);
        Over(wall[1], 6);
        Engine.RunFor(2);
        // Wiping the second wall destroys the smoke within 2 s; the 750 spent leaves 4250.
        Assert.Equal((true, 4250, S.clean, 1), (smokes[0] == null, D.diamonds, G.CurrentGameState, CameraOnPath.index));
        Over(wall[2], 6); Over(wall[3], 6);
        Assert.True(colorP.activeSelf && !cleanP.activeSelf && CleanGameManager.Instance.isClean);
        // Clearing the second smoke ends cleaning and opens coloring with 3500 diamonds left.
        Assert.Equal((3500, S.color), (D.diamonds, G.CurrentGameState));
        G.FinishGame();
        Assert.True(next.activeSelf && PlayerPrefs.GetInt("LastLevel") == 2);
    }

    [Fact]
    public void TooFewDiamondsChangeNothing()
    {
        Load(5000, S.clean);
        soap.OnMouseDown();
        Over(wall[0], 2);
        soap.OnMouseUp(); mop.OnMouseDown();
        // Mopping while this smoke's other wall is still unsoaped leaves its 30 particles.
        Assert.Equal(30, Over(wall[0], 3));
        mop.OnMouseUp(); soap.OnMouseDown();
        // With 500 left, soaping shows GuideToPlay and adds no particles.
        D.SubPoints(4500);
        wall[1].SendMessage("OnMouseEnter");
        Assert.Equal((true, 0), (GameObject.Find("GuideToPlay") != null, Over(wall[1], 3)));
        D.CanShowGuide(true);
        // A swap with 500 diamonds clears the guide flag and changes neither the objects nor the
        // diamonds.
        reps[0].OnClickButtonReplace(0);
        Assert.Equal((false, false, true, 500), (D.canShowGuide, objs[0][0].activeSelf, reps[0].gameObject.activeSelf, D.diamonds));
    }
}
