using UnityEngine;

/// <summary>
/// Tidy-up item. In the tidy stage it can be dragged; dropped on its target it snaps there and
/// stays, otherwise it goes back to where it was picked up. Placing an important item counts it
/// off in TidyUpManager.
/// </summary>
public class Draggable : MonoBehaviour
{
    /// <summary>
    /// Static, so RotateMoveCamera stops looking around while any item is held.
    /// </summary>
    public static bool isDragging;
    public bool isImportant;
    public GameObject target;
    /// <summary>
    /// How close, in world units at the item's depth, the item must be to where its target shows
    /// on screen.
    /// </summary>
    [SerializeField] private float dropDistance = 0.5f;

    private Vector3 screenPoint;
    private Vector3 offset;
    private Vector3 initialPoint;
    private bool isHeld;
    private bool isPlaced;
    private Camera cam;

    private void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }

        // Room1 and Room2 both have a tidy stage, each with its own camera.
        if (LevelsManager.levelsName.Equals("Room2"))
        {
            cam = GameObject.FindGameObjectWithTag("Room2Camera").GetComponent<Camera>();
        }
        else
        {
            cam = GameObject.FindGameObjectWithTag("Room1Camera").GetComponent<Camera>();
        }
    }

    void OnMouseDown()
    {
        if (GameManager.Instance.CurrentGameState != GameManager.GameState.tidy || isPlaced)
        {
            return;
        }

        isHeld = true;
        isDragging = true;
        initialPoint = transform.position;
        screenPoint = cam.WorldToScreenPoint(transform.position);
        // The offset keeps the grab point under the pointer.
        offset = transform.position - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseDrag()
    {
        if (!isHeld)
        {
            return;
        }

        Vector3 _curScreen = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        transform.position = cam.ScreenToWorldPoint(_curScreen) + offset;
    }

    void OnMouseUp()
    {
        if (!isHeld)
        {
            return;
        }
        isHeld = false;
        isDragging = false;

        // The item moves at the depth it was grabbed at, so the target is brought to that depth
        // along its line of sight: the drop counts when the item covers the target on screen.
        Vector3 targetOnScreen = cam.WorldToScreenPoint(target.transform.position);
        Vector3 targetAtItemDepth = cam.ScreenToWorldPoint(new Vector3(targetOnScreen.x, targetOnScreen.y, screenPoint.z));
        if (Vector3.Distance(transform.position, targetAtItemDepth) > dropDistance)
        {
            transform.position = initialPoint;
            return;
        }

        transform.position = target.transform.position;
        transform.rotation = target.transform.rotation;
        isPlaced = true;
        // The target's outline marked the free place; it is taken now.
        target.GetComponent<OutlineGlow>().showingOutline = false;

        if (isImportant)
        {
            TidyUpManager.importantCounter--;
            TidyUpManager.Instance.CheckIfFinished();
        }
    }
}
