/*
 * Covers the screens before play: promo skip timing, the splash dog, the promo pausing for Rose,
 * the loading bar for a level, the home button and the language switch. Rose builds the managers
 * her handler needs and is shared by two tests. Each test resets the engine or play state first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    // Rose (a 10 s take played from 2 to 4 s) and the managers she needs.
    static RoseAnimationHandler Rose(GameObject parent)
    {
        GameObject m = Build.Root("Managers");
        m.Add<QuitAppManager>();
        m.Add<AudioManager>("music", m.Add<AudioSource>());
        // The managers root is activated only after its components are set, as every root here is.
        m.SetActive(true);
        GameObject rose = Build.Node("Rose", parent);
        rose.Clips("Take 001", 10f);
        rose.Add<AudioSource>();
        return rose.Add<RoseAnimationHandler>("startTime", 2f, "endTime", 4f, "englishVoices", new[] { Build.Clip("En") },
            "arabicVoices", new[] { Build.Clip("Ar") });
    }

    [Fact]
    public void SkipButtonShowsAfter5sAndIsGoneOnceWatched()
    {
        Engine.Reset();
        Engine.buildScenes.AddRange(new[] { "Promo", "Menu" });
        Button skip = Scenes.Promo();
        // The skip button stays clear until 5 s and turns white just after. Clicking it loads
        // build index 1, and once the promo has been watched a new promo removes its skip button.
        Engine.RunFor(4.9f);
        Assert.Equal(Color.clear, skip.GetComponent<Image>().color);
        Engine.RunFor(0.2f);
        Assert.Equal(Color.white, skip.GetComponent<Image>().color);
        Play.Click(skip);
        Engine.Frame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        skip = Scenes.Promo();
        Engine.Frame();
        Assert.True(skip == null);
    }

    [Fact]
    public void SplashDogBarksThenRandomClips()
    {
        Engine.Reset();
        // A fixed seed makes the random clip choice repeatable. The dog starts with Bark, and over
        // 1200 frames all four clips get played.
        Random.InitState(1);
        GameObject dog = Build.Root("Dog");
        Animation anim = dog.Clips("Bark", 1f, "Playful1", .5f, "Surprise", .5f, "Give_paw", .5f);
        dog.Add<DogAnimationSplash>();
        dog.SetActive(true);
        Engine.Frame();
        Assert.True(anim.IsPlaying("Bark"));
        var seen = new HashSet<string>();
        for (int i = 0; i < 1200; i++, Engine.Frame())
            foreach (string n in new[] { "Bark", "Playful1", "Surprise", "Give_paw" })
                if (anim.IsPlaying(n))
                    seen.Add(n);
        Assert.Equal(4, seen.Count);
    }

    [Fact]
    public void PromoPausedForRoseResumesAtHerEndTime()
    {
        Engine.Reset();
        GameObject promo = Build.Root("Promo");
        Animator animator = promo.Add<Animator>();
        promo.Add<PromoEvents>();
        RoseAnimationHandler rose = Rose(promo);
        promo.SetActive(true);
        promo.SendMessage("Pause");
        // Pause stops the promo animator. With Rose triggered, it resumes 2 s later, her 2 to 4 s
        // span, and she is destroyed.
        rose.animTriggered = true;
        Engine.RunFor(1.9f);
        Assert.Equal(0, animator.speed);
        Engine.RunFor(0.2f);
        Assert.Equal(1, animator.speed);
        Assert.True(QuitAppManager.Instance.isPlaying);
        Assert.True(rose == null);
    }

    [Fact]
    public void LevelButtonLoadsLevelThroughTheLoadingBar()
    {
        Play.Fresh();
        GameObject room = Build.Root("Room2");
        room.Add<GameManager>();
        Play.Click(Scenes.Menu("Room2", room));
        GameObject screen = GameObject.Find("LoadingScreen");
        // Five frames of 0.05 s bring the bar to 75% with the room still hidden. The next frame
        // shows the room and sets the level, and the one after hides the loading screen.
        Engine.Frames(5, .05f);
        Assert.Equal(.75f, GameObject.Find("Bar").GetComponent<Image>().fillAmount, 3);
        Assert.Equal("75%", GameObject.Find("Percentage").GetComponent<Text>().text);
        Assert.False(room.activeSelf);
        Engine.Frame(.05f);
        Assert.True(room.activeSelf && screen.activeSelf);
        Assert.Equal("Room2", GameManager.Instance.level);
        Engine.Frame(.05f);
        Assert.False(screen.activeSelf);
    }

    [Theory, InlineData(4), InlineData(5)]
    public void HomeButtonHiddenThroughLastLevel4(int last)
    {
        Play.Fresh();
        PlayerPrefs.SetInt("LastLevel", last);
        GameObject home = Build.Node("Home");
        home.Add<HomeButton>();
        Engine.Frame();
        // The home button stays only when LastLevel is above 4.
        Assert.Equal(last > 4, home.activeSelf);
    }

    [Fact]
    public void LanguageButtonSwitchesTextsAndVoices()
    {
        Play.Fresh();
        GameObject canvas = Build.Root("Canvas");
        Button language = Build.Node("Language", canvas, true).Add<Button>();
        language.onClick.AddListener(canvas.Add<LanguageManager>().ChangeLanguage);
        Font ar = new Font(), en = new Font();
        Text text = Build.Node("Dialog", canvas, true).Add<Text>();
        text.gameObject.Add<DialogTextLanguageManager>("arabicText", "Ar", "arabicFont", ar, "englishText", "Hi", "englishFont", en);
        RoseAnimationHandler rose = Rose(canvas);
        AudioSource voice = rose.GetComponent<AudioSource>();
        canvas.SetActive(true);
        // The dialog starts in Arabic, and its text and font change only when it is enabled again.
        Assert.Equal(("Ar", ar), (text.text, text.font));
        rose.PlayAudioByIndex(0);
        Play.Click(language);
        // Right after the click the voice is still Arabic; after 1.1 s the English clip plays.
        rose.PlayAudioByIndex(0);
        Assert.Equal("Ar", voice.clip.name);
        text.gameObject.SetActive(false);
        text.gameObject.SetActive(true);
        Assert.Equal(("Hi", en), (text.text, text.font));
        Engine.RunFor(1.1f);
        rose.PlayAudioByIndex(0);
        Assert.Equal("En", voice.clip.name);
        Assert.True(voice.isPlaying);
    }
}
