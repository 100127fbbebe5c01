/*
 * Builds a small Room1 scene by hand and drives it through Play the way a player would, then
 * asserts on the managers' singleton and static state. The scene has a camera, two draggable items
 * with hidden spots, two bins, two pieces of garbage, a cleaning panel with a broom icon, a rose
 * animation and a GameManager. Room1 must run first in each test, because it calls Play.Fresh and
 * creates the root that Node parents to. Each test then follows one phase: tidying, garbage and
 * coloring, the camera path with the rose and tutorial, or darts.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameManager;

public class Room1Tests
{
    /// <summary>
    /// Filled by each Room1 call so the tests can reach the built objects after the scene loads.
    /// </summary>
    GameObject root, cam, book, vase, place, clean, tools, icon, can, paper, rose;
    Renderer[] bins;
    /// <summary>
    /// Read at assert time, so each property returns the current instance's value.
    /// </summary>
    static GameManager Gm => Instance;
    static AudioSource Music => AudioManager.Instance.music;
    static int Diamonds => DiamondsManager.Instance.diamonds;

    /// <summary>
    /// Parents to root unless another parent is given, so root must already exist; the position set
    /// is in world space.
    /// </summary>
    GameObject Node(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var go = Build.Node(name, parent ?? root);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Returns the renderer rather than the object so that bins can be kept as a Renderer array.
    /// </summary>
    Renderer Solid(string name, float x, float y, float z = 0) => Node(name, x, y, z).Add<BoxCollider>().gameObject.Add<MeshRenderer>();

    /// <summary>
    /// Each item gets a spot named name plus Place under Places, two units higher, with its
    /// collider, glow and renderer all off. Items left of zero are marked important: the book at x
    /// −2 is important, the vase at x 2 is not.
    /// </summary>
    GameObject Item(GameObject items, string name, float x)
    {
        var spot = Node(name + "Place", x, 2, 0, place);
        spot.Add<BoxCollider>("enabled", false);
        spot.Add<OutlineGlow>("enabled", false);
        spot.Add<MeshRenderer>("enabled", false);
        return Node(name, x, 0, 0, items).Add<OutlineGlow>().gameObject.Add<Draggable>("isImportant", x < 0).gameObject;
    }

    /// <summary>
    /// With path set, the camera comes from Scenes.PathCamera and follows it through CameraOnPath;
    /// otherwise a plain camera tagged Room1Camera sits at z −10.
    /// </summary>
    void Room1(bool path = false)
    {
        Play.Fresh();
        root = Build.Root("Room1");
        if (path)
            (cam = Scenes.PathCamera(root, "Room1Camera", 4).gameObject).Add<CameraOnPath>("smoothingFactor", 12f, "stopFollowingAfter", 3);
        else
            (cam = Node("Cam", 0, 0, -10)).Add<Camera>().tag = "Room1Camera";
        cam.Add<RotateMoveCamera>();
        // The AfterCleanRoom1 clip lets the garbage test check the camera animation that
        // FinishGame starts.
        cam.Clips("AfterCleanRoom1", 1f);
        var items = Node("Items");
        place = Node("Places");
        book = Item(items, "Book", -2);
        vase = Item(items, "Vase", 2);
        items.Add<TidyUpManager>();
        items.Add<ItemsList>("targetsContainer", place.transform, "itemsContainer", items.transform);
        var game = Node("Game");
        game.Add<OrderManager>();
        // BinA sits at x 3 and BinB at x −3, both at z 5; they are kept so the garbage test can
        // check that both get deactivated.
        game.Add<CleanGameManager>("bins", bins = new[] { Solid("BinA", 3, 0, 5), Solid("BinB", -3, 0, 5) });
        (can = Solid("Can", 1, -2).gameObject).Add<GarbageDraggable>();
        (paper = Solid("Paper", -1, -2).gameObject).Add<GarbageDraggable>();
        clean = Scenes.Hidden("CleaningPanel", root);
        // The broom is nested under Tools/Slot/Frame so the garbage test can check that Tools
        // hides while the broom is held and that the icon ends up back under Frame.
        icon = Build.Node("Broom", Build.Node("Frame", Build.Node("Slot", tools = Build.Node("Tools", clean, true), true), true), true);
        icon.Add<DragTool>("tool", Tool.broom, "broomEffect", Build.Clip("Broom"), "preferedScale", Vector3.one * 2);
        (rose = Node("Rose")).Clips("Take 001", 4f);
        // The handler holds the rose take between times 1 and 3 and lists After as the object to
        // show.
        var handler = rose.Add<RoseAnimationHandler>("startTime", 1f, "endTime", 3f, "activatables", new[] { Scenes.Hidden("After", root) });
        game.Add<GameManager>("room1Clip", Build.Clip("Room1"), "coloringPanel", Scenes.Hidden("Coloring", root), "cleaningPanel", clean,
            "levelsPanel", Build.Node("Levels", root, true), "nextButton", Scenes.Hidden("Next", root), "roseRoom1", handler);
    }

    /// <summary>
    /// Maps scene units to screen pixels with the origin at (960, 540) and 100 px per unit, so
    /// Px(2, −1) is (1160, 440).
    /// </summary>
    static Vector3 Px(float x, float y) => new Vector3(960 + 100 * x, 540 + 100 * y);

    // Two steps: RotateMoveCamera would turn on the second.
    static void Drop(GameObject go, float x, float y)
    {
        // Starts the cursor over the object's position on the same scale; the book at (−2, 0, 0)
        // starts at (760, 540).
        Input.mousePosition = Px(0, 0) + go.transform.position * 100;
        Play.Drag(go, Px(x, y) + Vector3.right, Px(x, y));
    }

    /// <summary>
    /// Treats vectors within 0.02 units as equal, for results that are reached through smoothing.
    /// </summary>
    static void Near(Vector3 a, Vector3 b) => Assert.True(Vector3.Distance(a, b) < .02f);

    [Fact]
    public void TidyUpPlacesItemsThenCleans()
    {
        Room1();
        PlayerPrefs.SetInt("Diamonds", 100);
        Play.Load("Room1", root);
        // Loading is expected to leave 5000 diamonds even though 100 were stored just before.
        Assert.True(Gm.CurrentGameState == GameState.tidy && Diamonds == 5000);
        Assert.Contains(BannerView.All, b => b.Position == AdPosition.Top && b.IsShown);
        Assert.True(Music.clip.name == "Room1" && Music.isPlaying && !book.GetComponent<OutlineGlow>().enabled);
        var spot = book.GetComponent<Draggable>().target;
        Assert.Equal("BookPlace", spot.name);
        Assert.True(spot.GetComponent<Collider>().enabled && spot.GetComponent<OutlineGlow>().enabled);
        Assert.DoesNotContain(Object.FindObjectsOfType<OutlineGlow>(), o => !o.showingOutline);
        Assert.Same(ItemsList.items, OrderManager.Instance.items);

        // (0, −3) is not the book's spot, so the book is expected back at its start.
        Drop(book, 0, -3);
        Assert.Equal(new Vector3(-2, 0, 0), book.transform.position);
        Drop(vase, 2, 2);
        Assert.Equal(new Vector3(2, 2, 0), vase.transform.position);
        // The identity rotation shows that the two-step Drop did not turn the camera.
        Assert.True(cam.transform.rotation == Quaternion.identity && TidyUpManager.importantCounter == 1);
        // (−2, 2) is BookPlace, and placing the book there is expected to move the game to clean
        // and store 3 as the unlocked level.
        Drop(book, -2, 2);
        Assert.True(Gm.CurrentGameState == GameState.clean && clean.activeSelf && PlayerPrefs.GetInt("LastUnlockedLevel_Room1") == 3);
    }

    [Fact]
    public void GarbageBackOrIntoBinsThenColorAndFinish()
    {
        Room1();
        Play.Load("Room1", root);
        // ChooseLevel goes straight to the clean state and hides the levels panel.
        Gm.ChooseLevel();
        Assert.True(Gm.CurrentGameState == GameState.clean && !Gm.levelsPanel.activeSelf);
        Drop(can, 0, 2);
        // Leaves 100 diamonds. The next drop toward BinA is expected to be refused: the can goes
        // back to (1, −2) and GuideToPlay appears.
        DiamondsManager.Instance.SubPoints(4900);
        Drop(can, 2, 0);
        Assert.Equal(new Vector3(1, -2, 0), can.transform.position);
        Assert.True(Diamonds == 100 && GameObject.Find("GuideToPlay"));
        DiamondsManager.Instance.AddPoints(4900);
        var sfx = AudioManager.Instance.sfx;
        icon.SendMessage("OnMouseDown");
        Assert.True(CleanGameManager.currentTool == Tool.broom && sfx.loop && sfx.isPlaying && sfx.clip.name == "Broom" && !tools.activeSelf);
        icon.SendMessage("OnMouseUp");
        Assert.True(icon.activeInHierarchy && icon.transform.parent.name == "Frame" && !sfx.isPlaying && CleanGameManager.currentTool == Tool.noTool);

        // Time stands while both are dropped, so they glide side by side and reach their bins in one frame.
        Time.timeScale = 0;
        Drop(can, 2, 0);
        // Diamonds were 100 + 4900 = 5000, so one garbage drop into a bin costs 188.
        Assert.Equal(4812, Diamonds);
        Drop(paper, -2, 0);
        Time.timeScale = 1;
        Engine.RunFor(1);
        Assert.True(paper == null && book == null && Gm.CurrentGameState == GameState.color);
        Assert.DoesNotContain(bins, b => b.gameObject.activeSelf);
        // The spots are listed in creation order, so spots[0] is BookPlace, the spot of the
        // important item.
        var spots = place.GetComponentsInChildren<MeshRenderer>();
        Assert.True(spots[0].enabled && !spots[1].enabled && !clean.activeSelf && GameObject.Find("Coloring"));

        Gm.FinishGame();
        // One frame lets the camera animation begin before it is checked.
        Engine.Frame();
        Assert.True(PlayerPrefs.GetInt("LastLevel") == 1 && GameObject.Find("Next") && cam.GetComponent<Animation>().IsPlaying("AfterCleanRoom1"));
        Assert.Equal(1, rose.GetComponent<Animation>()["Take 001"].speed);
    }

    Animation Tutorial()
    {
        var go = Node("Tutorial");
        Build.Node("Hand", go).SetActive(false);
        go.Clips("TutorialAnimation", 5f);
        return go.Add<Room1Tutorial>().GetComponent<Animation>();
    }

    [Fact]
    public void RoseSceneCameraPathAndTutorialOnce()
    {
        Room1(true);
        // The root's first child and the camera both start at yaw 40 degrees.
        rose.GetComponent<RoseAnimationHandler>().disActivate = true;
        foreach (var t in new[] { root.transform.GetChild(0), cam.transform })
            t.localEulerAngles = new Vector3(0, 40, 0);
        Play.Load("Room1", root);
        var take = rose.GetComponent<Animation>()["Take 001"];
        // Before the path reaches index 2, the rose take is held at its start time of 1 with speed
        // 0.
        Assert.True(CameraOnPath.index < 2 && take.speed == 0 && take.time == 1);
        Engine.RunFor(1);
        // Once the path is reached, the take plays, the music is ducked to 0.05, camera control is
        // off and every button is disabled.
        Assert.True(CameraOnPath.index == 2 && take.speed == 1 && Music.volume == .05f && !RotateMoveCamera.isControlling);
        Assert.DoesNotContain(Object.FindObjectsOfType<Button>(), b => b.interactable);
        // At the end time of 3 the take stops, the music goes back to full volume, After appears
        // and the buttons become usable again.
        Engine.RunFor(2);
        Assert.True(rose && take.speed == 0 && Music.volume == 1 && GameObject.Find("After"));
        Assert.DoesNotContain(Object.FindObjectsOfType<Button>(), b => !b.interactable);
        Assert.True(RotateMoveCamera.isControlling && !CameraOnPath.isFollowingPath);

        Input.SetMouseButton(0, true);
        Engine.Frame();
        // A large downward move with the button held is expected to end at pitch 330, that is −30,
        // and yaw near 39.
        Input.mousePosition = new Vector3(150, -5000);
        Engine.Frame();
        Near(new Vector3(330, 39, 0), cam.transform.localEulerAngles);
        Assert.Equal(3, CameraOnPath.index);
        var tutorial = Tutorial();
        Assert.True(tutorial.IsPlaying("TutorialAnimation") && GameObject.Find("Hand"));
        // Marking the tutorial as watched is expected to keep the next Room1Tutorial from playing.
        tutorial.SendMessage("SetHasWatchedTutorial");
        Assert.False(Tutorial().isPlaying);
    }

    [Fact]
    public void DartsThrownAtTheBoardThenReset()
    {
        Room1();
        // The board is at z 5, the aim point at z 2 and the darts at z 2.5; gravity is off, so
        // only the throw sets each dart's velocity.
        GameObject board = Node("Board", 0, 0, 5), aim = Node("Aim", 0, 0, 2);
        GameObject[] darts = { Node("Dart1", 0, 0, 2.5f), Node("Dart2", 0, 0, 2.5f) };
        foreach (var d in darts)
            d.Add<Arrow>("board", board.transform, "forceMultiplier", 1f).gameObject.Add<Rigidbody>("useGravity", false);
        board.Add<DartGame>("camNewPosition", aim.transform, "darts", darts);
        Play.Load("Room1", root);
        // Clicking the board moves the camera to the aim point over 2 s, shows only the first dart
        // and takes camera control away.
        board.SendMessage("OnMouseDown");
        Engine.RunFor(2);
        Near(aim.transform.position, cam.transform.position);
        Assert.True(darts[0].activeSelf && !darts[1].activeSelf && !RotateMoveCamera.isControlling);

        // Up 1000 px, then down: force 250, then 90 (v = force x 0.02 s).
        Play.Drag(darts[0], Vector3.up * 1000);
        // 250 × 0.02 = 5 along z.
        Assert.Equal(5, darts[0].GetComponent<Rigidbody>().velocity.z, 3);
        // The hit is expected to stop the first dart and show the second one.
        board.SendMessage("OnCollisionEnter", new Collision(darts[0]));
        Assert.True(darts[0].GetComponent<Rigidbody>().velocity == Vector3.zero && darts[1].activeSelf);
        Play.Drag(darts[1], Vector3.up * 10);
        Assert.Equal(1.8f, darts[1].GetComponent<Rigidbody>().velocity.z, 3);
        // After 1.5 s both darts are expected to be hidden and back at (0, 0, 2.5).
        Engine.RunFor(1.5f);
        Assert.DoesNotContain(darts, d => d.activeSelf || d.transform.position != new Vector3(0, 0, 2.5f));
        // After 2 more seconds the camera is back at its start and camera control returns.
        Engine.RunFor(2);
        Near(new Vector3(0, 0, -10), cam.transform.position);
        Assert.True(RotateMoveCamera.isControlling);
    }
}
