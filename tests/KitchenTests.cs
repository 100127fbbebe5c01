/*
 * Drives the kitchen scene from start to finish. Load builds a kitchen with a draggable shafata,
 * two soapy dishes with wet patches, a tools bar and two dinner-table buttons. Each test then
 * sends animation events and mouse messages and checks the state, the diamonds, the guides and the
 * banners. The tests walk KitchenManager.CurrentState through animation, water, gaz, washDishes
 * and dinner. Every helper looks objects up through GameObject.Find, which only returns active
 * objects, so a null result means the object is hidden or destroyed.
 */
using GoogleMobileAds.Api;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KitchenTests
{
    static DiamondsManager Dm => DiamondsManager.Instance;
    static GameObject F(string n) => GameObject.Find(n);
    static KitchenState State => KitchenManager.Instance.CurrentState;
    /// <summary>
    /// Sends the named message to an object found by name, imitating a click by default; it throws
    /// if the object is inactive, because F then returns null.
    /// </summary>
    static void Send(string n, string m = "OnMouseDown") => F(n).SendMessage(m);
    /// <summary>
    /// True while guide number i in GuidesManager is active; the kitchen uses guides 0 to 2.
    /// </summary>
    static bool Guide(int i) => GuidesManager.Instance.guides[i].activeSelf;
    static bool Sink => F("Sink").GetComponent<Animator>().GetBool("Clean");
    static Button Sofra(int i) => F("Sofra" + i).GetComponent<Button>();
    static GameObject N(string n, GameObject p, bool ui = false) => Build.Node(n, p, ui);

    /// <summary>
    /// Writes the diamond count to PlayerPrefs before the kitchen is built and loaded, so the
    /// managers read it on load.
    /// </summary>
    static void Load(int diamonds = 5000)
    {
        Play.Fresh();
        PlayerPrefs.SetInt("Diamonds", diamonds);
        GameObject k = Scenes.Kitchen(), wash = N("Dishes", k), s = N("Shafata", k);
        s.Add<BoxCollider>();
        // The shafata's guide starts hidden, and WaterAndStove expects it to appear only after
        // ShowGame.
        s.Add<ShafataWater>("guide", Scenes.Hidden("ShafataGuide", k, false), "endShafet", Vector3.forward);
        for (int d = 0; d < 2; d++)
        {
            GameObject dish = N("Dish" + d, wash), soap = N("Soap" + d, dish);
            dish.Add<DishDrag>("nextTarget", k.transform);
            soap.Add<BoxCollider>();
            soap.Add<ParticleSystem>("maxParticles", 0);
            soap.Add<SoapMovement>();
            N("Brill" + d, dish).Clips("Shine", 1f);
            // p runs from d to 1, so Dish0 gets Wet00 and Wet01 and Dish1 gets only Wet11: three
            // patches in all, which DishesThenDinner wipes one by one.
            for (int p = d; p < 2; p++)
            {
                GameObject w = N("Wet" + d + p, dish);
                // Wet patches start hidden and with their collider off; rinsing is expected to
                // switch on both the renderer and the collider of Wet00.
                w.Add<MeshRenderer>("enabled", false, "sharedMaterial", Build.Material("Wet"));
                w.Add<BoxCollider>("enabled", false);
                w.Add<WaterClean>();
            }
            N("Dirt" + d, dish);
        }
        wash.Add<WashDishesManager>();
        GameObject row = N("Row", N("ToolsBar", k.transform.Find("WashDishesPanel").gameObject, true), true);
        // Each tool sits in its own Slot and is named after its enum value, so Use and Send can
        // find it with F("" + t).
        foreach (Tool t in new[] { Tool.brill, Tool.soap, Tool.menshafa })
            N("" + t, N("Slot", row, true), true).Add<DragTool>("tool", t);
        GameObject panel = k.transform.Find("SofraPanel").gameObject, table = N("Table", panel, true);
        table.Add<SofraCheck>("nextButton", Scenes.Hidden("Next", panel));
        for (int i = 0; i < 2; i++)
        {
            GameObject b = N("Sofra" + i, table, true);
            b.Add<Button>();
            // The two tables cost 1000 and 2000 diamonds (1000 + 1000 * i), and each reveals one
            // hidden Plate when bought.
            b.Add<SofraSet>("diamondsNeeded", 1000 + 1000 * i, "items", new[] { Scenes.Hidden("Plate" + i, k, false) });
            N("Icon", b, true).Add<Image>();
            N("Price", b, true).Add<TextMeshProUGUI>();
        }
        Play.Load("Kitchen", k);
    }

    /// <summary>
    /// Fires an animation event on SceneAnimation and then advances the clock, 1.1 s by default, so
    /// that event-driven timers can finish.
    /// </summary>
    static void Event(string e, float wait = 1.1f)
    {
        Send("SceneAnimation", e);
        Engine.RunFor(wait);
    }

    /// <summary>
    /// Presses at screen centre, drags 200 px right and reads the position while the mouse is still
    /// held, before OnMouseUp can snap the object back.
    /// </summary>
    static Vector3 Drag(GameObject s)
    {
        Input.mousePosition = new Vector3(960, 540);
        s.SendMessage("OnMouseDown");
        Input.mousePosition += Vector3.right * 200;
        s.SendMessage("OnMouseDrag");
        Vector3 held = s.transform.position;
        s.SendMessage("OnMouseUp");
        return held;
    }

    /// <summary>
    /// Picks the tool, enters the target and rubs it with strokes of px pixels, one frame each. The
    /// loop ends early once the target is destroyed, because Unity's bool conversion turns false
    /// for a destroyed object. The tool is released only while it is still active in the hierarchy.
    /// </summary>
    static void Use(Tool t, string target, int strokes = 1, float px = 60)
    {
        GameObject tool = F("" + t), g = F(target);
        tool.SendMessage("OnMouseDown");
        g.SendMessage("OnMouseEnter");
        for (int i = 0; i < strokes && g; i++)
        {
            Input.mousePosition += Vector3.right * px;
            g.SendMessage("OnMouseOver");
            Engine.Frame();
        }
        if (tool.activeInHierarchy)
            tool.SendMessage("OnMouseUp");
    }

    [Fact]
    public void WaterAndStove()
    {
        Load(1200);
        Animator scene = F("SceneAnimation").GetComponent<Animator>();
        // The scene starts in the animation state with the Trigger parameter set, and with 5000
        // diamonds.
        Assert.True(Dm.diamonds == 5000 && State == KitchenState.animation && scene.GetBool("Trigger"));
        Event("Pause", 0);
        Assert.True(scene.speed == 0 && !F("ShafataGuide"));
        Event("Resume", 0);
        Event("ShowGame", 40);
        Assert.True(scene.speed == 1 && F("Game") && F("ShafataGuide"));
        Event("WaterInEvent");
        Assert.True(State == KitchenState.water && Guide(0) && WaterOff.isWaterOn);
        GameObject s = F("Shafata");
        Vector3 at = s.transform.position;
        // In the water state, before the tap is turned off, a drag leaves the shafata where it
        // was.
        Assert.Equal(at, Drag(s));

        // The first tap stops the water, shows guide 1, sets the sink's Clean flag and switches
        // the music to the Kitchen clip after one frame.
        Send("Tap");
        Engine.Frame();
        Assert.True(AudioManager.Instance.music.clip.name == "Kitchen" && !WaterOff.isWaterOn && Guide(1) && Sink);
        // The second tap costs 2500 diamonds (5000 to 2500), removes Water and hides guide 1.
        Send("Tap");
        Assert.True(Dm.diamonds == 2500 && !F("Water") && !Guide(1));
        // Now the drag moves the shafata: 200 px becomes 2 units to the right, and on release it
        // returns to its start.
        Assert.Equal(at + Vector3.right * 2, Drag(s));
        Assert.True(at == s.transform.position && !F("ShafataGuide"));
        // Oshfot turns off the collider and swings the shafata, so its local position differs
        // between two frames.
        s.SendMessage("Oshfot");
        Engine.Frame();
        Vector3 swing = s.transform.localPosition;
        Engine.Frame();
        Assert.True(!s.GetComponent<Collider>().enabled && swing != s.transform.localPosition);
        Event("StopShafata");
        Event("WaterOutEvent");
        Assert.True(s == null && State == KitchenState.gaz && Guide(2));
        // The knob spends the remaining 2500 and opens dish washing with the top banner shown.
        Send("StoveKnob");
        Assert.True(Dm.diamonds == 0 && State == KitchenState.washDishes && F("WashTutorial") && F("WashDishesPanel") && !F("Fire") && !GuidesManager.Instance.isGuideOn());
        Assert.Equal(AdPosition.Top, BannerView.All.Find(b => b.IsShown).Position);
    }

    [Fact]
    public void TapAndKnobShortOrOutOfTurnChangeNothing()
    {
        Load(7000);
        // The knob is pressed while still in the animation state; the final check shows the scene
        // still in gaz, so this early press had no effect.
        Send("StoveKnob");
        Event("WaterInEvent");
        // 7000 - 5000 leaves 2000, less than the 2500 the tap cost in WaterAndStove, so the tap
        // shows GuideToPlay and the water stays on.
        Dm.SubPoints(5000);
        Send("Tap");
        Assert.True(F("GuideToPlay") && F("Water") && !Sink && State == KitchenState.water);
        Event("WaterOutEvent");
        // The guide is hidden and re-armed so that the knob's own shortfall can show it again.
        F("GuideToPlay").SetActive(false);
        Dm.CanShowGuide(true);
        Send("StoveKnob");
        Assert.True(F("GuideToPlay") && F("Fire") && State == KitchenState.gaz && Dm.diamonds == 2000);
    }

    [Fact]
    public void DishesThenDinner()
    {
        Load();
        Event("WaterInEvent");
        Send("Tap");
        Event("WaterOutEvent");
        Send("StoveKnob");
        GameObject bar = F("ToolsBar"), dish0 = F("Dish0");
        // Twelve soap strokes before any rinsing leave the soap's particles at 0, and a tap at
        // this point does not start the water.
        Use(Tool.soap, "Soap0", 12);
        Send("Tap");
        Assert.True(!F("Water") && F("Soap0").GetComponent<ParticleSystem>().maxParticles == 0);
        // With brill picked, hovering the soaps hides the tools bar and makes Brill1 shine. After
        // 0.6 s the tool is reset to noTool and the bar comes back.
        Send("brill");
        Send("Soap0", "OnMouseOver");
        Send("Soap1", "OnMouseOver");
        Assert.True(!bar.activeSelf && F("Brill1").GetComponent<Animation>().IsPlaying("Shine"));
        Engine.RunFor(0.6f);
        Assert.True(KitchenManager.CurrentTool == Tool.noTool && bar.activeSelf);
        // Twenty strokes of 50 px raise the soap's particles to 150 and leave Brill0 in place. One
        // more stroke then removes Brill0 and Dirt0 and shows guide 0.
        Use(Tool.soap, "Soap0", 20, 50);
        Assert.True(F("Soap0").GetComponent<ParticleSystem>().maxParticles == 150 && F("Brill0"));
        Use(Tool.soap, "Soap0");
        Assert.True(Guide(0) && !F("Brill0") && !F("Dirt0"));
        // Once Soap1 is rubbed too, water can be used.
        Use(Tool.soap, "Soap1", 11);
        Assert.True(WaterOff.CanUseWater);
        Send("Tap");
        // Runs in 4 ms steps: the water is still on at 0.74 s and off by 0.76 s, and both soaps
        // are gone by then.
        Engine.RunFor(.74f, 1 / 250f);
        Assert.True(WaterOff.isWaterOn && !Guide(0));
        Engine.RunFor(.02f, 1 / 250f);
        Assert.False(WaterOff.isWaterOn || F("Soap0") || F("Soap1"));
        GameObject wet = F("Wet00");
        Assert.True(wet.GetComponent<Renderer>().enabled && wet.GetComponent<Collider>().enabled);

        Use(Tool.menshafa, "Wet00", 20);
        // After its first patch is wiped, Dish0 still sits under Dishes. After its second, it
        // moves to the Kitchen transform set as its nextTarget.
        Assert.True(!wet && dish0.transform.parent.name == "Dishes");
        Use(Tool.menshafa, "Wet01", 20);
        Assert.True(dish0.transform.parent.name == "Kitchen" && State == KitchenState.washDishes);
        int point = CameraOnPath.index;
        Use(Tool.menshafa, "Wet11", 20);
        // Wiping the last patch moves to dinner, swaps the panels and moves the camera one point
        // along its path.
        Assert.True(State == KitchenState.dinner && F("SofraPanel") && !F("WashDishesPanel") && point + 1 == CameraOnPath.index);
    }

    [Fact]
    public void DinnerTableThenNextLevel()
    {
        Load();
        // Sets the state directly and runs one frame so the tables can fill in their prices.
        KitchenManager.Instance.CurrentState = KitchenState.dinner;
        Engine.Frame();
        Assert.Equal("1000", Sofra(0).GetComponentInChildren<TextMeshProUGUI>().text);
        // 5000 - 4500 leaves 500, below the 1000 price, so the click only shows the guide. The
        // button stays clickable and no plate appears.
        Dm.SubPoints(4500);
        Play.Click(Sofra(0));
        Assert.True(F("GuideToPlay") && Sofra(0).interactable && !F("Plate0") && Dm.diamonds == 500);
        Dm.AddPoints(4500);
        Play.Click(Sofra(0));
        Assert.True(Dm.diamonds == 4000 && !Sofra(0).interactable && F("Plate0") && !F("Next"));
        // A bought table's icon is dimmed to half alpha.
        Assert.True(F("Icon").GetComponent<Image>().color.a == .5f);
        Play.Click(Sofra(1));
        // Buying the second table at 2000 leaves 2000, stores LastLevel 3 and shows Next, which
        // stayed hidden while only one table was set.
        Assert.True(Dm.diamonds == 2000 && PlayerPrefs.GetInt("LastLevel") == 3 && F("Next"));
    }
}
