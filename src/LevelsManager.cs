using UnityEngine;

/// <summary>
/// The level menu's buttons. levelsName is set before the loading screen shows the level, so the
/// level's scripts read it when they wake.
/// </summary>
public class LevelsManager : MonoBehaviour
{
    /// <summary>
    /// Room1, Room2, Kitchen, Bathroom or DogScene. Starts empty, so Equals is safe before any choice.
    /// </summary>
    public static string levelsName = "";

    [SerializeField] private GameObject loadingScreen;

    /// <summary>
    /// A level button's click. The loading screen's LoadingScript then activates the level's root.
    /// </summary>
    public void SetLevel(string level)
    {
        levelsName = level;
        loadingScreen.SetActive(true);
    }
}
