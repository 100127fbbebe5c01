/*
 * Keeps a static count of important draggables under this object and decides when the tidy-up step
 * is done. EnableColliders moves the outlines from the draggables to their targets.
 * CheckIfFinished unlocks a level once the count reaches zero and picks the next state by room
 * name. TidyUp shows the targets of important draggables and destroys this manager.
 */
using UnityEngine;

public class TidyUpManager : MonoBehaviour
{
    public static TidyUpManager Instance;

    public GameObject PaintPanel;
    /// <summary>
    /// Static, and OnReplaceObject also adds to it, so it can hold more than the children counted
    /// here.
    /// </summary>
    public static int importantCounter = 0;

    public Material outlineMaterial;

    private void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
        // Reset before counting, so enabling again does not add to the old total.
        importantCounter = 0;
        foreach (Draggable d in GetComponentsInChildren<Draggable>())
        {
            if (d.isImportant)
            {
                importantCounter++;
            }
        }
    }

    public void EnableColliders()
    {
        foreach (Draggable d in GetComponentsInChildren<Draggable>())
        {
            // Each draggable needs an OutlineGlow and a target that has both a Collider and an
            // OutlineGlow.
            d.GetComponent<OutlineGlow>().enabled = false;
            d.target.GetComponent<Collider>().enabled = true;
            d.target.GetComponent<OutlineGlow>().enabled = true;
        }

        foreach (OutlineGlow outlineGlow in FindObjectsOfType<OutlineGlow>())
        {
            outlineGlow.showingOutline = true;
        }
    }

    public void CheckIfFinished()
    {
        if (importantCounter > 0)
            return;

        // The current state's numeric value is passed as the level to unlock.
        GameManager.UnlockLevel((int)GameManager.Instance.CurrentGameState);

        if (LevelsManager.levelsName.Equals("Room1"))
        {
            GameManager.Instance.CurrentGameState = GameManager.GameState.clean;
        }
        else if (LevelsManager.levelsName.Equals("Room2"))
        {
            GameManager.Instance.CurrentGameState = GameManager.GameState.color;
        }
    }

    public void TidyUp()
    {
        foreach (Draggable d in GetComponentsInChildren<Draggable>())
        {
            if (d.isImportant == true)
            {
                d.target.GetComponent<MeshRenderer>().enabled = true;
                if (d.target.transform.childCount > 0)
                {
                    d.target.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
                }

                // Destroy takes effect after the frame, so the loop still reaches every important
                // draggable.
                Destroy(this.gameObject);
            }
        }
    }
}
