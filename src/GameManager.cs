/*
 * Runs a level's stages as a scene-wide singleton built on the GameState enum. Setting
 * CurrentGameState to a new value calls OnStateChange, which shows banners and, at quality level 1
 * or above, re-renders every reflection probe. It then switches panels, music and the tidy and
 * clean managers for Room1 or Room2, chosen by LevelsManager.levelsName. Start picks the first
 * stage: tidy for Room1, extinguish for Room2. ChooseLevel steps to the next enum value, and other
 * components such as FireIntinsity set the state directly. FinishGame shows the next button and
 * records progress in PlayerPrefs.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    [SerializeField] private AudioClip room1Clip, room2Clip;

    /// <summary>
    /// Static counter, reset to 0 in each Awake.
    /// </summary>
    static public int coloredThisMuchTimes = 0;

    /// <summary>
    /// Declaration order matters because ChooseLevel increments the value, for example tidy then
    /// clean then color.
    /// </summary>
    public enum GameState
    {
        off,
        extinguish,
        replace,
        tidy,
        clean,
        color
    }

    static public string lastLevelPrefsString = "LastUnlockedLevel_Room1";
    public static GameManager Instance;
    [SerializeField] private GameObject coloringPanel;
    [SerializeField] private GameObject cleaningPanel;
    public GameObject levelsPanel;
    [SerializeField] private GameObject nextButton;
    [SerializeField] private RoseAnimationHandler roseRoom1;

    private GameState currentGameState;
    [HideInInspector]
    public string level;
    public GameState CurrentGameState
    {
        get => currentGameState;
        set
        {
            // Assigning the current value does nothing, so OnStateChange runs only on a real
            // change.
            if (currentGameState == value)
                return;
            currentGameState = value;
            OnStateChange();
        }
    }

    private void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }

        // Instance is set only when the promo pref is 1; otherwise it remains whatever it was, and
        // callers such as DragTool check it for null.
        Instance = this;

        coloredThisMuchTimes = 0;
        level = LevelsManager.levelsName;
    }

    void Start()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }

        if (LevelsManager.levelsName.Equals("Room1"))
        {
            CurrentGameState = GameState.tidy;
        }
        else if (LevelsManager.levelsName.Equals("Room2"))
        {
            CurrentGameState = GameState.extinguish;
        }
    }

    void OnStateChange()
    {
        AdsManager.Instance.ShowBotBanner();
        if (QualitySettings.GetQualityLevel() >= 1)
        {
            foreach (ReflectionProbe probe in FindObjectsOfType<ReflectionProbe>()) 
            {
                probe.enabled = true;
                probe.RenderProbe();
            }
        }

        if (LevelsManager.levelsName.Equals("Room1"))
        {
            // Writes 1 under the LastUnlockedLeve key on every Room1 state change; Room2 writes 5.
            PlayerPrefs.SetInt("LastUnlockedLeve", 1);
            switch (CurrentGameState)
            {
                case GameState.off:
                    break;
                case GameState.tidy:
                    QuitAppManager.Instance.SetPlayOrWatch(true);
                    // When the device name equals the fixed value or isQorL is already 1, the
                    // balance is topped up by int.MaxValue minus the current diamonds, and isQorL
                    // is saved so later state changes take this branch. Otherwise a balance under
                    // 5000 is topped up by the shortfall, for example 1200 gets 3800.
                    if (SystemInfo.deviceName.Equals("TestDevice0001") || PlayerPrefs.GetInt("isQorL", 0) == 1)
                    {
                        DiamondsManager.Instance.AddPoints(int.MaxValue - DiamondsManager.Instance.diamonds);
                        PlayerPrefs.SetInt("isQorL", 1);
                    }
                    else if (DiamondsManager.Instance.diamonds < 5000)
                        DiamondsManager.Instance.AddPoints(5000 - DiamondsManager.Instance.diamonds);
                    AdsManager.Instance.ShowTopBanner();
                    AudioManager.Instance.ChangeBackGroundMusic(room1Clip);
                    TidyUpManager.Instance.EnableColliders();
                    cleaningPanel.SetActive(false);
                    coloringPanel.SetActive(false);
                    break;
                case GameState.clean:
                    cleaningPanel.SetActive(true);
                    coloringPanel.SetActive(false);
                    break;
                case GameState.color:
                    // The bin is removed and the tidy-up finished before the coloring panel is
                    // shown.
                    CleanGameManager.Instance.RemoveBin();
                    TidyUpManager.Instance.TidyUp();
                    coloringPanel.SetActive(true);
                    cleaningPanel.SetActive(false);
                    break;
                default:
                    Debug.Log("default case");
                    break;
            }
        }
        else if (LevelsManager.levelsName.Equals("Room2"))
        {
            PlayerPrefs.SetInt("LastUnlockedLeve", 5);
            switch (CurrentGameState)
            {
                case GameState.off:
                    break;
                case GameState.extinguish:
                    // Same top-up as in Room1's tidy stage, but with a floor of 2000; the null
                    // passed to ChangeBackGroundMusic below goes with the fire's own looped sound.
                    if (SystemInfo.deviceName.Equals("TestDevice0001") || PlayerPrefs.GetInt("isQorL", 0) == 1)
                    {
                        DiamondsManager.Instance.AddPoints(int.MaxValue - DiamondsManager.Instance.diamonds);
                        PlayerPrefs.SetInt("isQorL", 1);
                    }
                    else if (DiamondsManager.Instance.diamonds < 2000)
                        DiamondsManager.Instance.AddPoints(2000 - DiamondsManager.Instance.diamonds);
                    AudioManager.Instance.ChangeBackGroundMusic(null);
                    break;
                case GameState.replace:
                    AudioManager.Instance.ChangeBackGroundMusic(room2Clip);
                    coloringPanel.SetActive(false);
                    cleaningPanel.SetActive(false);
                    break;
                case GameState.tidy:
                    AdsManager.Instance.ShowTopBanner();
                    TidyUpManager.Instance.EnableColliders();
                    cleaningPanel.SetActive(false);
                    coloringPanel.SetActive(false);
                    break;
                case GameState.clean:
                    cleaningPanel.SetActive(true);
                    coloringPanel.SetActive(false);
                    break;
                case GameState.color:
                    TidyUpManager.Instance.TidyUp();
                    // In Room2 the color stage also calls Clean on the cleaning manager, which the
                    // Room1 color stage does not.
                    CleanGameManager.Instance.Clean();
                    coloringPanel.SetActive(true);
                    cleaningPanel.SetActive(false);
                    break;
                default:
                    Debug.Log("default case");
                    break;
            }
        }
    }

    public void FinishGame()
    {
        if (LevelsManager.levelsName.Equals("Room1"))
        {
            nextButton.SetActive(true);
            roseRoom1.animTriggered = true;
            GameObject.FindGameObjectWithTag("Room1Camera").GetComponent<Camera>().GetComponent<Animation>().Play("AfterCleanRoom1");
            // A stored LastLevel of 5 is left as it is; any other value is overwritten with 1
            // here, or with 2 for Room2.
            if (PlayerPrefs.GetInt("LastLevel", 0) != 5)
            {
                PlayerPrefs.SetInt("LastLevel", 1);
            }
        }
        else if (LevelsManager.levelsName.Equals("Room2"))
        {
            nextButton.SetActive(true);
            if (PlayerPrefs.GetInt("LastLevel", 0) != 5)
            {
                PlayerPrefs.SetInt("LastLevel", 2);
            }
        }

    }

    public void ChooseLevel()
    {
        // Incrementing past color gives the value 6, which has no name, so OnStateChange reaches
        // its default case and only logs.
        CurrentGameState++;
        levelsPanel.SetActive(false);
    }

    public static void UnlockLevel(int level)
    {
        // The stored level only rises: a lower level is ignored, and an equal one is saved again
        // unchanged.
        if (PlayerPrefs.GetInt(lastLevelPrefsString, 0) > level)
            return;
        PlayerPrefs.SetInt(lastLevelPrefsString, level);
        PlayerPrefs.Save();
    }
    public void LoadNextLevel()
    {
    }
}
