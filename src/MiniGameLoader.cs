using UnityEngine;

/// <summary>
/// Opens and closes the mini game. AdsManager holds the timed interstitial back while it is open.
/// </summary>
public class MiniGameLoader : MonoBehaviour
{
    [SerializeField] private GameObject miniGamePrefab;
    private GameObject miniGame;

    public void LoadGame()
    {
        // One mini game at a time.
        if (miniGame != null)
            return;
        miniGame = Instantiate(miniGamePrefab);
        // Instantiate would name it "MiniGame(Clone)"; AdsManager looks for this exact name.
        miniGame.name = "MiniGame (Clone)";
    }

    /// <summary>
    /// Also called by FailedLevelUnloading when the mini game is lost.
    /// </summary>
    public void UnloadGame()
    {
        Destroy(miniGame);
    }
}
