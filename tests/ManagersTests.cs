/*
 * Checks the managers that live in a menu scene: counting and saving diamonds, the
 * not-enough-diamonds guide, banners, interstitials and rewarded videos, survival of a scene
 * reload, and audio. Menu resets the engine, seeds PlayerPrefs as asked, builds a Room1 menu and
 * runs one frame before each test. Run steps in 0.1 s frames, so a timed event is caught within
 * 0.1 s of its deadline.
 */
using GoogleMobileAds.Api;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ManagersTests
{
    static DiamondsManager D => DiamondsManager.Instance;
    static AdsManager Ads => AdsManager.Instance;
    static AudioManager A => AudioManager.Instance;
    static RewardBasedVideoAd Video => RewardBasedVideoAd.Instance;
    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// Counts the floating texts the guide spawns under DiamondsManager's ButtonsCanvas.
    /// </summary>
    static int Texts => D.transform.Find("ButtonsCanvas").childCount;

    static void Menu(int diamonds = 0, bool promo = true)
    {
        Engine.Reset();
        // With 0 nothing is seeded, and DiamondsManager starts from the 5000 that the first test
        // reads.
        if (diamonds > 0)
            PlayerPrefs.SetInt("Diamonds", diamonds);
        // didWatchPromo is set by default. Without it, BeforeThePromoMusicStaysAndNoLoopedEffect
        // finds no DiamondsManager.
        if (promo)
            PlayerPrefs.SetInt("didWatchPromo", 1);
        Scenes.Menu("Room1", Build.Root("Level"));
        Engine.Frame();
    }

    static void Run(float seconds) => Engine.RunFor(seconds, 0.1f);
    /// <summary>
    /// Runs past the end of the current video by extra seconds; a negative extra stops before the
    /// end.
    /// </summary>
    static void Watch(float extra = 0.1f) => Run(Video.VideoLength + extra);

    [Fact]
    public void DiamondsKeptSpentThenGuideAndPlayOrBuyPanel()
    {
        Menu();
        Text points = Find("PointsText").GetComponent<Text>();
        Assert.Equal("5000", points.text);
        D.AddPoints(250);
        Assert.Equal(5250, PlayerPrefs.GetInt("Diamonds"));
        Assert.Equal("5250", points.text);
        // Adding 250 emits 60 diamond particles and plays the Diamonds sound.
        Assert.Equal(60, D.ps.emittedCount);
        Assert.Equal("Diamonds", A.sfx.lastOneShot.name);
        D.SubPoints(5000);
        Assert.Equal(250, PlayerPrefs.GetInt("Diamonds"));
        // 250 is below 5000, so the guide shows its red text, GuideToPlay and DialogEmptyDiamonds.
        // About one second later it swaps the text for PlayOrBuyPanel and disables TopLeftButton.
        D.ShowGuideToPlay(5000);
        Assert.Equal("<color=red>Not Enough</color> Diamonds!!", D.transform.Find("ButtonsCanvas").GetChild(0).GetComponent<TextMeshProUGUI>().text);
        Assert.True(Find("GuideToPlay") && Find("DialogEmptyDiamonds"));
        Assert.Null(Find("PlayOrBuyPanel"));
        Engine.RunFor(1.05f);
        Assert.True(Find("PlayOrBuyPanel") && Find("ExitButton"));
        Assert.False(Find("TopLeftButton").GetComponent<Button>().interactable);
        Assert.Equal(0, Texts);
    }

    [Fact]
    public void DiamondsSavedReadBackAddOverflowDroppedSpendFloorsAtZero()
    {
        Menu(42);
        Assert.Equal("42", Find("PointsText").GetComponent<Text>().text);
        int shots = A.sfx.oneShotCount;
        D.CanShowGuide(false);
        // 42 + int.MaxValue would overflow. The add is dropped, but it still emits 30 particles,
        // plays no sound and leaves the guide armed.
        D.AddPoints(int.MaxValue);
        Assert.Equal(42, D.diamonds);
        Assert.Equal(30, D.ps.emittedCount);
        Assert.Equal(shots, A.sfx.oneShotCount);
        Assert.True(D.canShowGuide);
        // int.MaxValue - 42 fits exactly, reaching int.MaxValue.
        D.AddPoints(int.MaxValue - 42);
        Assert.Equal(int.MaxValue, PlayerPrefs.GetInt("Diamonds"));
        D.SubPoints(int.MaxValue);
        // Spending past zero keeps the count at 0.
        D.SubPoints(1);
        Assert.Equal(0, PlayerPrefs.GetInt("Diamonds"));
        Assert.Equal("0", Find("PointsText").GetComponent<Text>().text);
    }

    [Fact]
    public void GuideRunsOnceUntilRearmedAndSpawnsNoTextWhileOneLives()
    {
        Menu();
        D.ShowGuideToPlay(9000);
        D.CanShowGuide(true);
        // The second call, made after re-arming while the first text is still up, spawns no second
        // text.
        D.ShowGuideToPlay(9000);
        Assert.Equal(1, Texts);
        Engine.RunFor(1.05f);
        Assert.Equal(0, Texts);
        Find("PlayOrBuyPanel").SetActive(false);
        // Without re-arming, a call after the first guide has run shows neither text nor panel.
        D.ShowGuideToPlay(9000);
        Engine.RunFor(1.05f);
        Assert.Equal(0, Texts);
        Assert.Null(Find("PlayOrBuyPanel"));
        // SubPoints, even of 0, re-arms the guide.
        D.SubPoints(0);
        D.ShowGuideToPlay(9000);
        Assert.Equal(1, Texts);
    }

    [Fact]
    public void AdsOneBannerAtATimeTimedInterstitialAndQuitAfterIt()
    {
        Menu();
        BannerView bot = BannerView.All[0], top = BannerView.All[1];
        // At start both banners are shown and a video is loaded; showing one banner hides the
        // other.
        Assert.True(bot.IsShown && top.IsShown && Video.IsLoaded());
        Ads.ShowTopBanner();
        Assert.True(top.IsShown && !bot.IsShown);
        Ads.ShowBotBanner();
        Assert.True(bot.IsShown && !top.IsShown);
        Ads.HideAllBanners();
        Assert.False(bot.IsShown || top.IsShown);
        // The first interstitial comes at 60 s and the next one 100 s later, at 160 s.
        Run(59.9f);
        Assert.Equal(0, InterstitialAd.ShownCount);
        Run(0.2f);
        Assert.Equal(1, InterstitialAd.ShownCount);
        Run(99.8f);
        Assert.Equal(1, InterstitialAd.ShownCount);
        Run(0.2f);
        Assert.Equal(2, InterstitialAd.ShownCount);
        Assert.False(Application.quitRequested);
        // Quitting shows one more interstitial before it requests the quit.
        Ads.QuitApp();
        Assert.Equal(3, InterstitialAd.ShownCount);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void InterstitialPutOffWhileHeldOrMiniGameOpen()
    {
        Menu();
        // Holding the mouse for 70 s and then keeping a MiniGame clone open for 10 s delay the
        // interstitial. It shows within 15 s after the clone is destroyed.
        Input.SetMouseButton(0, true);
        Run(70f);
        Input.SetMouseButton(0, false);
        GameObject miniGame = new GameObject("MiniGame (Clone)");
        Run(10f);
        Assert.Equal(0, InterstitialAd.ShownCount);
        Object.Destroy(miniGame);
        Run(15f);
        Assert.Equal(1, InterstitialAd.ShownCount);
    }

    [Fact]
    public void RewardedVideoGrantsDiamondsThenLoadsTheNext()
    {
        Menu();
        // Showing the reward unloads the video. No diamonds arrive until it ends, then 500 to 1500
        // are added and the next video loads.
        Ads.ShowRewardAd();
        Assert.False(Video.IsLoaded());
        Watch(-0.5f);
        Assert.Equal(5000, D.diamonds);
        Engine.RunFor(0.6f);
        Assert.InRange(D.diamonds, 5500, 6500);
        Assert.True(Video.IsLoaded());
    }

    [Fact]
    public void UnlockVideoDestroysTheButtonNotRaisingDiamonds()
    {
        Menu();
        GameObject locked = Build.Node("Locked", Find("Canvas"), true);
        Button button = locked.Add<Button>();
        button.onClick.AddListener(locked.Add<UnlockButtonScript>().OnClick_UnlockButton);
        // After the unlock button is clicked, the next reward destroys that button instead of
        // adding diamonds, and the reward after that adds them again.
        Play.Click(button);
        Ads.ShowRewardAd();
        Watch();
        Assert.True(locked == null);
        Assert.Equal(5000, D.diamonds);
        Ads.ShowRewardAd();
        Watch();
        Assert.True(D.diamonds > 5000);
    }

    [Fact]
    public void SecondManagersInAReloadedMenuDestroyThemselves()
    {
        Menu();
        AdsManager ads = Ads;
        AudioManager audio = A;
        // Each newly loaded scene gets its own menu, so the managers in it can find the originals
        // and destroy themselves. The ads keep working with only the two original banners.
        SceneManager.sceneLoaded += (scene, mode) => Scenes.Menu("Room1", Build.Root("Level"));
        SceneManager.LoadScene(1);
        Engine.Frames(2);
        Assert.Same(ads, Ads);
        Assert.Same(audio, A);
        Assert.Single(Object.FindObjectsOfType<AdsManager>());
        Assert.Single(Object.FindObjectsOfType<AudioManager>());
        Assert.Equal(2, BannerView.All.Count);
        Run(60f);
        Assert.Equal(1, InterstitialAd.ShownCount);
        Ads.ShowRewardAd();
        Watch();
        Assert.True(D.diamonds > 5000);
    }

    [Fact]
    public void SoundEffectsLoopsMusicAndMute()
    {
        Menu();
        AudioClip fx = Build.Clip("Fx"), song = Build.Clip("Song");
        A.PlayEffect(fx);
        Assert.Same(fx, A.sfx.lastOneShot);
        A.PlayLoopedEffect(fx);
        Engine.RunFor(2f);
        Assert.True(A.sfx.isPlaying && A.sfx.loop);
        A.StopLoopedEffect();
        Assert.False(A.sfx.isPlaying);
        Assert.Null(A.sfx.clip);
        // Asking for the same song at 0.5 s leaves the music stopped by 1.1 s, and a third request
        // starts it at once.
        A.ChangeBackGroundMusic(song);
        Engine.RunFor(0.5f);
        A.ChangeBackGroundMusic(song);
        Engine.RunFor(0.6f);
        Assert.False(A.music.isPlaying);
        A.ChangeBackGroundMusic(song);
        Assert.True(A.music.isPlaying);
        // Muting sets the volume to 0 and the Muted sprite; toggling again restores volume 1.
        A.ToggleMusic();
        Assert.Equal(0, A.music.volume);
        Assert.Equal("Muted", A.button.sprite.name);
        A.ToggleMusic();
        Assert.Equal(1, A.music.volume);
        Assert.Equal("Unmuted", A.button.sprite.name);
    }

    [Fact]
    public void BeforeThePromoMusicStaysAndNoLoopedEffect()
    {
        // Without didWatchPromo, music changes and looped effects are ignored while the promo clip
        // plays, and no DiamondsManager exists. After the flag is set, the change goes through.
        Menu(0, false);
        A.music.clip = LevelsSelectionScript.Instance.promoClip;
        A.music.Play();
        A.ChangeBackGroundMusic(LevelsSelectionScript.Instance.kitchenClip);
        A.PlayLoopedEffect(Build.Clip("Fx"));
        Assert.Same(LevelsSelectionScript.Instance.promoClip, A.music.clip);
        Assert.False(A.sfx.isPlaying);
        Assert.Null(D);
        PlayerPrefs.SetInt("didWatchPromo", 1);
        A.ChangeBackGroundMusic(LevelsSelectionScript.Instance.kitchenClip);
        Assert.Same(LevelsSelectionScript.Instance.kitchenClip, A.music.clip);
    }
}
