// The start: does Unity's part for one short run, the promo skipped, the Kitchen chosen and played to the dishes.
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Engine.Reset();
        Engine.buildScenes.AddRange(new[] { "Promo", "Menu" });
        GameObject kitchen = null;
        Button levelButton = null;
        // The handler builds the Kitchen and the menu only when the scene with build index 1
        // loads, which is Menu, the second name added above. It keeps the level root and the level
        // button in these locals so the later steps can click the button and report whether the
        // root became active.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.buildIndex != 1)
                return;
            kitchen = Scenes.Kitchen();
            levelButton = Scenes.Menu("Kitchen", kitchen);
        };

        Button skip = Scenes.Promo();
        Engine.RunFor(5.5f);
        // Scenes.Promo gives the skip button's Image a clear color, so white here means
        // SkipPromoScript has shown it within the 5.5 seconds.
        System.Console.WriteLine("Promo: skip button " + (skip.GetComponent<Image>().color == Color.white ? "shown" : "hidden") + " after 5.5 s");
        skip.OnPointerClick(new PointerEventData());
        Engine.Frame();
        System.Console.WriteLine("Skipped: didWatchPromo " + PlayerPrefs.GetInt("didWatchPromo") + ", scene " + SceneManager.GetActiveScene().buildIndex + " (" + SceneManager.GetActiveScene().name + ")");
        Engine.Frame();
        Report("Menu");

        // The click calls SetLevel("Kitchen"), which sets levelsName and activates the loading
        // screen, whose LoadingScript then activates the kitchen root built at scene load.
        levelButton.OnPointerClick(new PointerEventData());
        Engine.RunFor(0.5f);
        System.Console.WriteLine("Loading: " + LevelsManager.levelsName + " shown " + kitchen.activeInHierarchy + ", loading screen shown " + (GameObject.Find("LoadingScreen") != null));
        Report("Kitchen loaded");

        GameObject sceneAnimation = GameObject.Find("SceneAnimation");
        // The water events and OnMouseDown are sent by message, calling the same methods the scene
        // animation and a click on each BoxCollider would; the 1.1 seconds give each water step
        // time to play.
        sceneAnimation.SendMessage("WaterInEvent");
        Engine.RunFor(1.1f);
        Report("Water comes in");
        GameObject.Find("Tap").SendMessage("OnMouseDown");
        Engine.Frame();
        Report("Tap clicked");
        sceneAnimation.SendMessage("WaterOutEvent");
        Engine.RunFor(1.1f);
        Report("Water goes out");
        GameObject.Find("StoveKnob").SendMessage("OnMouseDown");
        Engine.Frame();
        Report("Stove knob clicked");
    }

    static void Report(string step)
    {
        // Only banners currently shown are listed, joined by commas, so the list is empty when
        // none is up; the kitchen state is left out while KitchenManager.Instance is still null.
        string banners = string.Join(", ", BannerView.All.Where(b => b.IsShown).Select(b => b.Position));
        string state = KitchenManager.Instance != null ? ", kitchen " + KitchenManager.Instance.CurrentState : "";
        System.Console.WriteLine(step + ": diamonds " + GameObject.Find("PointsText").GetComponent<Text>().text + state + ", banner " + banners);
    }
}
