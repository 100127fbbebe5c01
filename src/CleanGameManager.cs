using UnityEngine;

/// <summary>
/// The cleaning stage of a level (Room1, Room2, Bathroom, DogScene): the tool in hand, Room1's
/// bins, and whether the dirt is all gone.
/// </summary>
public class CleanGameManager : MonoBehaviour
{
    public static CleanGameManager Instance;
    /// <summary>
    /// Static, so the tool icons and the dirt read the same tool; reset when a level wakes.
    /// </summary>
    public static Tool currentTool;
    public bool isClean;
    public Renderer[] bins;
    int checkFrame;
    int checksThisFrame;

    private void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }
        Instance = this;
        currentTool = Tool.noTool;
    }

    /// <summary>
    /// Each piece of dirt (GarbageDraggable, CleanSmoke, CleanWater) calls this as it goes. Its
    /// Destroy is deferred to the end of the frame, so it and every other caller of this frame
    /// still count here: no more pieces left than calls this frame means the dirt is all gone.
    /// </summary>
    public void CheckIfFinished()
    {
        checksThisFrame = checkFrame == Time.frameCount ? checksThisFrame + 1 : 1;
        checkFrame = Time.frameCount;
        int dirtLeft = FindObjectsOfType<GarbageDraggable>().Length
            + FindObjectsOfType<CleanSmoke>().Length
            + FindObjectsOfType<CleanWater>().Length;
        if (dirtLeft > checksThisFrame)
            return;

        isClean = true;
        // The other levels only read isClean.
        if (LevelsManager.levelsName.Equals("Room1") || LevelsManager.levelsName.Equals("Room2"))
        {
            GameManager.Instance.CurrentGameState = GameManager.GameState.color;
        }
    }

    /// <summary>
    /// Room1's color stage hides the bins.
    /// </summary>
    public void RemoveBin()
    {
        foreach (Renderer bin in bins)
        {
            bin.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Room2's color stage ends the cleaning at once: the dirt still left is removed.
    /// </summary>
    public void Clean()
    {
        // Already clean when the last piece of dirt brought the color stage; nothing is left.
        if (isClean)
            return;

        isClean = true;
        foreach (GarbageDraggable garbage in FindObjectsOfType<GarbageDraggable>())
        {
            Destroy(garbage.gameObject);
        }
        foreach (CleanSmoke smoke in FindObjectsOfType<CleanSmoke>())
        {
            Destroy(smoke.gameObject);
        }
        foreach (CleanWater water in FindObjectsOfType<CleanWater>())
        {
            Destroy(water.gameObject);
        }
    }
}
