/*
 * Handles a failed level by unloading the game via MiniGameLoader.
 */
using UnityEngine;

public class FailedLevelUnloading : MonoBehaviour
{
   public void FailedEvent()
    {
        FindObjectOfType<MiniGameLoader>().UnloadGame();
    }
}
