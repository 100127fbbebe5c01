/*
 * Runs the start flow: the promo with its skip button, then the menu, whose level button opens the
 * kitchen. The menu and kitchen are built in the sceneLoaded handler, so they exist only after the
 * skip loads the next scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    [Fact]
    public void PromoSkipThenKitchenWaterAndStove()
    {
        Engine.Reset();
        Engine.buildScenes.AddRange(new[] { "Promo", "Menu" });
        GameObject kitchen = null;
        Button levelButton = null;
        SceneManager.sceneLoaded += (scene, mode) => levelButton = Scenes.Menu("Kitchen", kitchen = Scenes.Kitchen());
        Button skip = Scenes.Promo();
        Engine.RunFor(5.5f);
        skip.OnPointerClick(new PointerEventData());
        // Two frames let that scene load finish before the saved flag and the level button are
        // used.
        Engine.Frames(2);
        Assert.Equal(1, PlayerPrefs.GetInt("didWatchPromo"));
        levelButton.OnPointerClick(new PointerEventData());
        Engine.RunFor(0.5f);
        Assert.True(kitchen.activeInHierarchy);
        Assert.Equal(KitchenState.animation, KitchenManager.Instance.CurrentState);
    }
}
