/*
 * Lets the player drag a piece of garbage into the nearest visible bin during the clean stage;
 * every handler returns at once in any other game state. OnMouseDown requires 188 diamonds, picks
 * a target bin and records the start point and grab offset. OnMouseDrag moves the object and casts
 * a ray from the Room1Camera toward the bin to decide whether the drop is correct. OnMouseUp
 * either sends the object back or charges the diamonds and sets isLerping. Update then eases the
 * object into the bin, asks CleanGameManager to check completion and destroys the object.
 */
using UnityEngine;

public class GarbageDraggable : MonoBehaviour
{
    [SerializeField] private AudioClip startDragEffect, endDragEffect;
    [SerializeField] public GameObject target;
    int diamondsNeeded = 188;
    private Vector3 screenPoint;
    private Vector3 offset;
    private Vector3 initialPoint;
    private Renderer[] bins;
    private bool draggedCorrectly;
    private Transform camTransform;
    private Transform hitObj;
    private bool isLerping;
    private Camera cam;
    private void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }

        camTransform = GameObject.FindGameObjectWithTag("Room1Camera").transform;
        cam = GameObject.FindGameObjectWithTag("Room1Camera").GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.CurrentGameState != GameManager.GameState.clean)
        {
            return;
        }

        // Holding Q while a target is set also pulls the object in. With Time.deltaTime*5 at 60
        // fps, each frame covers about 8% of the remaining gap, and the move stops within 0.2
        // units.
        if (isLerping || (Input.GetKey(KeyCode.Q) && target != null))
        {
            transform.position = Vector3.Lerp(transform.position, target.transform.position, Time.deltaTime * 5);
            transform.rotation = Quaternion.Lerp(transform.rotation, target.transform.rotation, Time.deltaTime * 5);
            if (Vector3.Distance(transform.position, target.transform.position) < 0.2f)
            {
                isLerping = false;
                // Destroy takes effect only after the current frame's updates, so the object still
                // exists when CheckIfFinished runs.
                CleanGameManager.Instance.CheckIfFinished();
                Destroy(gameObject);
            }
        }
    }

    void OnMouseDown()
    {
        if (GameManager.Instance.CurrentGameState != GameManager.GameState.clean)
        {
            return;
        }

        if (DiamondsManager.Instance.diamonds < diamondsNeeded)
        {
            DiamondsManager.Instance.ShowGuideToPlay(diamondsNeeded);
            return;
        }
        bins = CleanGameManager.Instance.bins;
        float distance = 500;
        int index = 0;
        // Picks the closest visible bin within 500 units; for visible bins at 3 and 7 units it
        // picks the one at 3. If no visible bin is that close, index stays 0 and bins[0] becomes
        // the target.
        for (int i = 0; i < bins.Length; i++)
        {
            if (bins[i].isVisible && Vector3.Distance(transform.position, bins[i].transform.position) < distance)
            {
                distance = Vector3.Distance(transform.position, bins[i].transform.position);
                index = i;
            }
        }

        target = bins[index].gameObject;

        AudioManager.Instance.PlayEffect(startDragEffect);

        // The object is on layer 9 while dragged and on layer 12 after release.
        gameObject.layer = 9;
        RotateMoveCamera.isControlling = false;
        initialPoint = this.transform.position;
        screenPoint = cam.WorldToScreenPoint(transform.position);
        offset = transform.position - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseDrag()
    {
        if (GameManager.Instance.CurrentGameState != GameManager.GameState.clean)
        {
            return;
        }

        if (target == null)
        {
            return;
        }

        if (DiamondsManager.Instance.diamonds < diamondsNeeded)
            return;

        Vector3 _curScreen = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 CurPosition = cam.ScreenToWorldPoint(_curScreen) + offset;
        transform.position = CurPosition;

        int layerMask = 9;
        layerMask = ~layerMask;
        RaycastHit hit;
        if (Physics.Raycast(camTransform.position, target.transform.position - camTransform.position, out hit, Mathf.Infinity, layerMask))
        {
            Debug.DrawRay(camTransform.position, target.transform.position - camTransform.position * hit.distance, Color.yellow);
            Debug.Log(hit.collider.name);
            // The drop counts as correct only when the ray's first hit is this object, meaning the
            // garbage sits between the camera and the bin; hitting the bin, anything else or
            // nothing is a miss.
            if (hit.collider.gameObject == gameObject)
            {
                draggedCorrectly = true;
            }
            else if (hit.collider.gameObject != target)
            {
                draggedCorrectly = false;
            }
            else
            {
                draggedCorrectly = false;
            }
        }
        else
        {
            draggedCorrectly = false;
        }

    }

    void OnMouseUp()
    {
        if (GameManager.Instance.CurrentGameState != GameManager.GameState.clean)
        {
            return;
        }
        // Layer and camera control are restored even when no target was chosen.
        gameObject.layer = 12;
        RotateMoveCamera.isControlling = true;

        if (target == null)
            return;
        if (draggedCorrectly == false)
        {
            transform.position = initialPoint;
            RotateMoveCamera.isControlling = true;
        }
        else
        {
            // Diamonds are charged only for a correct drop, and the removal itself happens later
            // in Update.
            AudioManager.Instance.PlayEffect(endDragEffect);
            isLerping = true;
            DiamondsManager.Instance.SubPoints(diamondsNeeded);
        }
    }
}
