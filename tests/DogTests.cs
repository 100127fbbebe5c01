/*
 * Plays the dog-washing level through xUnit. Load builds the scene by hand: tools bar, dog,
 * shower, buttons and the materials DogCleanScript swaps in. It then loads the scene and brings
 * the dog up to soaping. Tests hover the dog frame by frame, click buttons with Play.Click and run
 * engine time, checking the coat material's name after each step. The saved diamonds and
 * systemMemorySize are set before building, which is how tests reach the guide case and the
 * low-memory materials.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DogTests
{
    GameObject dog, tools, shower, tex, next, panel;
    DogCleanScript wash;
    ParticleSystem foam;
    Image towel;
    Renderer coat;
    Animation anim;
    Button rinse, dye, bark, run;

    /// <summary>
    /// This reads sharedMaterial, which never makes the renderer's own copy. The names compared are
    /// therefore the assigned materials' own, with no " (Instance)" suffix.
    /// </summary>
    string C => coat.sharedMaterial.name;

    static DragTool T(Tool t, GameObject bar) => Build.Node("T", Build.Node("S", bar, true), true).Add<DragTool>("tool", t);

    static Button B(GameObject ui, System.Action click)
    {
        Button b = Build.Node("B", ui, true).Add<Button>();
        b.onClick.AddListener(() => click());
        return b;
    }

    // Loads the level, brills the dog, takes the soap.
    void Load(string dirt = "Dirt", int memory = 4000, int diamonds = 5000)
    {
        // The diamonds and memory size are written before the scene is built.
        Play.Fresh();
        PlayerPrefs.SetInt("Diamonds", diamonds);
        SystemInfo.systemMemorySize = memory;
        GameObject root = Build.Root("DogScene"), ui = Build.Node("UI", root, true);
        root.Add<CleanGameManager>();
        var bar = Build.Node("Bar", tools = Build.Node("Tools", ui, true), true);
        var brill = T(Tool.brill, bar);
        var soap = T(Tool.soap, bar);
        // The towel starts with raycastTarget false, and DogWash expects it true once the shower
        // has run.
        towel = T(Tool.menshafa, bar).gameObject.Add<Image>("raycastTarget", false);
        (panel = Build.Node("Panel", ui, true)).Add<CleanPanelDisActivate>();
        dog = Build.Node("Dog", root);
        foam = Scenes.Hidden("Foam", dog, false).Add<ParticleSystem>("maxParticles", 0);
        coat = dog.Add<SkinnedMeshRenderer>("sharedMaterial", Build.Material(dirt));
        anim = dog.Clips("Bark", 1f, "Run1", 2f, "Idle1", 1f, "Idle2", 1f);
        dog.Add<AudioSource>();
        shower = Scenes.Hidden("Shower", root, false);
        // The shower button also starts with raycastTarget false, and DogWash expects it true
        // after the foaming hovers.
        wash = dog.Add<DogCleanScript>("texturesPanel", tex = Scenes.Hidden("Tex", ui), "cleanTools", tools,
            "shampooTool", Build.Node("Tool", ui).Clips("Pour", 1f).gameObject, "showerBtn",
            (rinse = B(ui, () => shower.SetActive(true))).gameObject.Add<Image>("raycastTarget", false),
            "rightPanel", Scenes.Hidden("R", ui), "leftPanel", Scenes.Hidden("L", ui), "nextButton", next = Scenes.Hidden("N", ui));
        // Their third assets are numbered 2.
        foreach (var f in "Diffuse Shampoo Shampoo3 Water Water3".Split())
            Engine.Set(wash, "CartoonTalkingDog_" + f, Build.Material(f.Replace('3', '2')));
        shower.Add<WaterDogScene>("shampoo", foam, "manshafaButton", towel);
        var trick = dog.Add<AnimateDogButton>("dogSounds", new[] { Build.Clip("Woof") });
        // animButtons is set after trick exists, so the click lambdas call the added
        // AnimateDogButton.
        trick.animButtons = new[] { bark = B(ui, () => trick.OnClickButton("Bark")), run = B(ui, () => trick.OnClickButton("Run1")) };
        (dye = B(ui, () => { })).gameObject.Add<ChangeTextureButton>("shampoo", Build.Material("Shampoo1"), "dogRenderer", coat);
        Play.Load("DogScene", root);
        // Setup ends with the soap taken: the dog is entered, brill is picked, there is one still
        // hover frame and 0.6 s of engine time, then soap. DogWash expects foam active and the
        // coat on Shampoo at this point.
        dog.SendMessage("OnMouseEnter");
        brill.OnMouseDown();
        Over(1, 0);
        Engine.RunFor(0.6f);
        soap.OnMouseDown();
    }

    /// <summary>
    /// Hovers n frames at x + i*dx for i from 1, with y 0, and dx 0 holds the pointer still. For
    /// example, Over(10, 40) visits 40, 80 … 400, and Over(10, 31, 30) visits 61 … 340.
    /// </summary>
    void Over(int n, float dx, float x = 0)
    {
        for (int i = 1; i <= n; i++)
        {
            Input.mousePosition = new Vector3(x + i * dx, 0);
            dog.SendMessage("OnMouseOver");
            Engine.Frame();
        }
    }

    [Fact]
    public void DogWash()
    {
        Load();
        Assert.True(PlayerPrefs.GetInt("LastUnlockedLeve") == 20 && QuitAppManager.Instance.isPlaying && foam.gameObject.activeSelf
            && AudioManager.Instance.music.clip == LevelsSelectionScript.Instance.dogClip
            && C == "Shampoo" && wash.shampooTool.GetComponent<Animation>().isPlaying);
        // Ten 40 px moves take the foam to 400 particles and make the shower button a raycast
        // target.
        Over(10, 40);
        Assert.True(foam.maxParticles == 400 && wash.showerBtn.raycastTarget);
        Play.Click(rinse);
        // 4.1 s after rinsing the coat is Water. LowMemoryDirt3Wash shows the switch lands between
        // 3.9 and 4.1 s.
        Engine.RunFor(4.1f);
        Assert.True(C == "Water" && towel.raycastTarget && !shower.activeSelf);
        towel.SendMessage("OnMouseDown");
        // 182 still hover frames at x 1000 with the menshafa finish the wash.
        Over(182, 0, 1000);
        Assert.True(C == "Diffuse" && CleanGameManager.Instance.isClean && tex.activeSelf && wash.leftPanel.activeSelf && wash.rightPanel.activeSelf
            && !tools.activeSelf && !panel.activeSelf && PlayerPrefs.GetInt("LastLevel") == 5 && DiamondsManager.Instance.diamonds == 0);
    }

    /// <summary>
    /// Run1 lasts 2 s. At 1.5 s it still plays and bark is not interactable, and at 2.1 s an idle
    /// plays and bark works again. Three barks leave Next hidden, and the run click after them
    /// shows it.
    /// </summary>
    [Fact]
    public void CoatAndTricks()
    {
        Load();
        Play.Click(dye);
        Assert.Equal("Shampoo1", C);
        Play.Click(bark);
        dog.SendMessage("PlaySound");
        Assert.Equal("Woof", dog.GetComponent<AudioSource>().lastOneShot.name);
        Play.Click(run);
        Engine.RunFor(1.5f);
        Assert.True(!bark.interactable && anim.IsPlaying("Run1"));
        Engine.RunFor(0.6f);
        Assert.True(bark.interactable && (anim.IsPlaying("Idle1") || anim.IsPlaying("Idle2")));
        for (int i = 0; i < 3; i++)
            Play.Click(bark);
        Assert.False(next.activeSelf);
        Play.Click(run);
        Assert.True(next.activeSelf);
    }

    [Fact]
    public void TooFewDiamondsShowGuide()
    {
        // 4999 is one below Load's default 5000, so the guide appears, no foam starts and the coat
        // stays Dirt.
        Load(diamonds: 4999);
        Assert.True(GameObject.Find("GuideToPlay") != null && !foam.gameObject.activeSelf && C == "Dirt");
    }

    [Fact]
    public void LowMemoryDirt3Wash()
    {
        // With Dirt3 and memory 3000, still hovering adds no foam and 31 px moves reach 100
        // particles. The coat then takes the materials numbered 2.
        Load("Dirt3", 3000);
        Over(5, 0, 30);
        Assert.Equal(0, foam.maxParticles);
        Over(10, 31, 30);
        Assert.Equal(100, foam.maxParticles);
        Play.Click(rinse);
        Engine.RunFor(3.9f);
        Assert.Equal("Shampoo2", C);
        Engine.RunFor(0.2f);
        Assert.Equal("Water2", C);
    }
}
