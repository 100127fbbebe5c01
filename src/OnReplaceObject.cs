/*
 * Lets the player click an object to open a replacement panel, then pay diamonds to swap it for
 * one of several candidates. A static counter, reset on every scene load, counts swaps of
 * must-replace objects during the replace state; the second such swap moves the game to the clean
 * state. In any other case the clicked object is hidden and only the chosen target is shown, with
 * the other candidates and targets hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OnReplaceObject : MonoBehaviour
{
    [SerializeField] AudioClip effect;
    /// <summary>
    /// Static, so every instance charges the same price.
    /// </summary>
    public static int diamondsNeeded = 1000;

    [SerializeField] GameObject replacePanel;
    [SerializeField] GameObject[] objects, targets;

    [SerializeField] GameObject guide;

    /// <summary>
    /// Shared by every instance and reset to zero by ResetReplacable whenever a scene loads, so
    /// counts do not carry between levels.
    /// </summary>
    public static int replacablesCount = 0;

    private void Awake()
    {
        // Each instance subscribes and unsubscribes in OnDestroy, so a destroyed instance is not
        // called on later loads.
        SceneManager.sceneLoaded += ResetReplacable;
    }

    private void OnDestroy()
    {
        SceneManager.sceneLoaded -= ResetReplacable;
    }

    private void ResetReplacable(Scene scene, LoadSceneMode mode)
    {
        Debug.Log("Reset Replacables..");
        replacablesCount = 0;
    }

    //Before Replace
    private void OnMouseUp()
    {
        // Clicks are ignored while the extinguish state is active.
        if (GameManager.Instance.CurrentGameState == GameManager.GameState.extinguish)
            return;

        // The panel opens when there is no OutlineGlow or it is disabled; an enabled outline keeps
        // it closed.
        if (GetComponent<OutlineGlow>() == null)
        {
            replacePanel.SetActive(true);
        }
        else
        {
            if (!GetComponent<OutlineGlow>().enabled)
            {
                replacePanel.SetActive(true);
            }
        }
    }

    /// <summary>
    /// index picks matching entries in objects and targets, so both arrays need an element at that
    /// index.
    /// </summary>
    public void OnClickButtonReplace(int index)
    {
        if (guide != null)
        {
            guide.SetActive(false);
        }

        // With too few diamonds nothing is swapped or charged; for example 800 against a cost of
        // 1000 only shows the guide.
        if (DiamondsManager.Instance.diamonds < diamondsNeeded)
        {
            DiamondsManager.Instance.ShowGuideToPlay(diamondsNeeded);
        }
        else
        {
            DiamondsManager.Instance.SubPoints(diamondsNeeded);
            AudioManager.Instance.PlayEffect(effect);

            if (GameManager.Instance.CurrentGameState == GameManager.GameState.replace
                && gameObject.tag.Equals("MustReplace"))
            {
                gameObject.SetActive(false);

                objects[index].SetActive(true);
                targets[index].SetActive(true);


                replacablesCount++;
                Debug.Log(replacablesCount + "  REPLACED.");

                CameraOnPath.Instance.SetNextPoint();
                // The second swap adds 2 to TidyUpManager's important counter and switches to the
                // clean state.
                if (replacablesCount >= 2)
                {
                    TidyUpManager.importantCounter += 2;

                    GameManager.Instance.CurrentGameState = GameManager.GameState.clean;
                }
            }
            else
            {
                // Candidates and targets are hidden first, skipping null entries, so that only the
                // chosen target stays visible.
                gameObject.SetActive(false);
                foreach (GameObject item in objects)
                {
                    if (item != null)
                        item.SetActive(false);
                }

                foreach (GameObject target in targets)
                {
                    if (target != null)
                        target.SetActive(false);
                }

                // The chosen target is made interactive by turning its outline off and enabling
                // its collider and every renderer under it.
                targets[index].SetActive(true);

                if (targets[index].GetComponent<OutlineGlow>() != null)
                {
                    targets[index].GetComponent<OutlineGlow>().enabled = false;
                }


                targets[index].GetComponent<Collider>().enabled = true;
                foreach (Renderer r in targets[index].GetComponentsInChildren<Renderer>())
                    r.enabled = true;
            }

        }
    }
}
