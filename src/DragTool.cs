/*
 * Turns a UI tool icon into a tool the player picks up from a tools bar and drags across the
 * screen. OnMouseDown makes this the current tool on whichever of the cleaning or kitchen managers
 * exists, plays the tool's looped sound, lifts the icon out of the bar and hides the bar.
 * OnMouseDrag makes the icon follow the pointer. OnMouseUp restores camera control, stops the
 * sound and clears the tool, then either puts the icon back in its slot or deactivates it. Update
 * forces a release when a manager's current tool changes while this icon is held, and the
 * component stays disabled unless the "didWatchPromo" pref is 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragTool : MonoBehaviour
{
    /// <summary>
    /// soapEffect is shared by nafada, soap and menshafa, and brushEffect by wiper and brush.
    /// </summary>
    [SerializeField] private AudioClip broomEffect, brushEffect, soapEffect, buttonEffect;
    public Tool tool;
    private Transform toolsBar;
    private Transform oriParent;
    private Vector3 oriPos;
    /// <summary>
    /// Scale used while the tool is held; oriScale, cached in Awake, is put back on release.
    /// </summary>
    [SerializeField] private Vector3 preferedScale;
    private Vector3 oriScale;
    /// <summary>
    /// Set by OnMouseDown and cleared on release; OnMouseDrag moves the icon only while it is true,
    /// and Update releases only a held icon.
    /// </summary>
    private bool grabbedThisTool;
    /// <summary>
    /// The camera-control flag seen at pickup, restored on release in every level except Room1.
    /// </summary>
    private bool isControllingCamera;

    // Use this for initialization
    void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }

        oriScale = GetComponent<RectTransform>().localScale;
        // Takes the object three parents up as the tools bar; pickup reparents the icon to the
        // bar's parent so it stays visible after the bar is hidden.
        toolsBar = transform.parent.parent.parent;
        oriPos = GetComponent<RectTransform>().anchoredPosition;
        oriParent = transform.parent;
    }

    void Update()
    {
        if(KitchenManager.Instance != null)
        {
            // If the kitchen's current tool changed while this icon was held, this icon is
            // released.
            if(KitchenManager.CurrentTool != tool)
            {
                if (grabbedThisTool)
                {
                    grabbedThisTool = false;
                    OnMouseUp();
                }
            }
        }

        if (CleanGameManager.Instance != null)
        {
            // Same check for the cleaning manager; the first release clears grabbedThisTool, so
            // OnMouseUp runs at most once per frame even if both managers exist.
            if (CleanGameManager.currentTool != tool)
            {
                if (grabbedThisTool)
                {
                    grabbedThisTool = false;
                    OnMouseUp();
                }
            }
        }
    }


    public void OnMouseDown()
    {
        // Camera rotation is switched off while a tool is held, and its previous state is kept for
        // the release.
        isControllingCamera = RotateMoveCamera.isControlling;
        RotateMoveCamera.isControlling = false;

        if (CleanGameManager.Instance != null)
        {
            CleanGameManager.currentTool = tool;
        }

        if (KitchenManager.Instance != null)
        {
            KitchenManager.CurrentTool = tool;
        }

        // The click sound plays for every tool, including noTool and bin, which get no looped
        // effect.
        AudioManager.Instance.PlayEffect(buttonEffect);

        switch (tool)
        {
            case Tool.nafada:
                AudioManager.Instance.PlayLoopedEffect(soapEffect);
                break;
            case Tool.wiper:
                AudioManager.Instance.PlayLoopedEffect(brushEffect);
                break;
            case Tool.soap:
                AudioManager.Instance.PlayLoopedEffect(soapEffect);
                break;
            case Tool.broom:
                AudioManager.Instance.PlayLoopedEffect(broomEffect);
                break;
            case Tool.brush:
                AudioManager.Instance.PlayLoopedEffect(brushEffect);
                break;
            case Tool.menshafa:
                AudioManager.Instance.PlayLoopedEffect(soapEffect);
                break;
            case Tool.noTool:
                break;
            case Tool.bin:
                break;
        }

        grabbedThisTool = true;
        // Pickup order: reparent out of the bar, hide the bar, then enlarge to preferedScale.
        transform.SetParent(toolsBar.parent);
        toolsBar.gameObject.SetActive(false);
        GetComponent<RectTransform>().localScale = preferedScale;
    }

    public void OnMouseDrag()
    {
        if (!grabbedThisTool)
            return;

        // The pointer's screen pixels are written directly as the position, with z set to 0.
        transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
    }

    public void OnMouseUp()
    {
        // In Room1 camera control always comes back on, whatever it was at pickup.
        if (LevelsManager.levelsName.Equals("Room1"))
        {
            RotateMoveCamera.isControlling = true;
        }
        else
        {
            RotateMoveCamera.isControlling = isControllingCamera;
        }

        AudioManager.Instance.StopLoopedEffect();

        GetComponent<RectTransform>().localScale = oriScale;

        // Because of the else, the kitchen tool is reset only when no cleaning manager exists.
        if (CleanGameManager.Instance != null)
        {
            CleanGameManager.currentTool = Tool.noTool;
        }
        else if (KitchenManager.Instance != null)
        {
            KitchenManager.CurrentTool = Tool.noTool;
        }

        grabbedThisTool = false;

        // Each of the next four checks returns the icon to its slot: it shows the bar, restores
        // the parent, makes the icon the first sibling and restores its anchored position. If none
        // of them matches, the icon is deactivated, for example in Bathroom once isClean is true.
        if (GameManager.Instance != null)
        {
            if (GameManager.Instance.CurrentGameState == GameManager.GameState.clean)
            {
                toolsBar.gameObject.SetActive(true);
                transform.parent = oriParent;
                transform.SetAsFirstSibling();
                GetComponent<RectTransform>().anchoredPosition = oriPos;
                return;
            }
        }

        if (KitchenManager.Instance != null)
        {
            if (KitchenManager.Instance.CurrentState == KitchenState.washDishes)
            {
                toolsBar.gameObject.SetActive(true);
                transform.parent = oriParent;
                transform.SetAsFirstSibling();
                GetComponent<RectTransform>().anchoredPosition = oriPos;
                return;
            }
        }

        // Requires CleanGameManager.Instance in Bathroom and DogScene, since isClean is read
        // without a null check.
        if (LevelsManager.levelsName.Equals("Bathroom") && !CleanGameManager.Instance.isClean)
        {
            toolsBar.gameObject.SetActive(true);
            transform.parent = oriParent;
            transform.SetAsFirstSibling();
            GetComponent<RectTransform>().anchoredPosition = oriPos;
            return;
        }

        if (LevelsManager.levelsName.Equals("DogScene") && !CleanGameManager.Instance.isClean)
        {
            toolsBar.gameObject.SetActive(true);
            transform.parent = oriParent;
            transform.SetAsFirstSibling();
            GetComponent<RectTransform>().anchoredPosition = oriPos;
            return;
        }

        gameObject.SetActive(false);
    }
}
