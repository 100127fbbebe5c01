/*
 * Lets the player drag a 3D fire extinguisher in front of the Room2Camera. The player must hold at
 * least diamondsNeeded diamonds; this class charges nothing, and FireIntinsity takes that amount
 * once all fires are out. While it is dragged, the extinguisher keeps its screen depth and follows
 * the pointer. The first fire in the fire array with a visible renderer then loses intensity, the
 * particle objects in ps are shown and the extinguisher turns toward that fire. When no fire is
 * visible, or on release, SetInitialPos stops the sound, hides the particles and puts the
 * extinguisher back where it started.
 */
using UnityEngine;

public class FireExtinguisher : MonoBehaviour
{
    [SerializeField] private AudioClip effect;
    static public int diamondsNeeded = 1900;
    private Vector3 _mouseReference;
    public Transform[] fire;
    /// <summary>
    /// Static handle to this transform, set in Awake.
    /// </summary>
    static public Transform fireExtingTransform;
    public GameObject[] ps;
    private Vector3 screenPoint;
    private Vector3 offset;
    private Vector3 initialPos;
    public static Vector3 _initialPos;
    private Quaternion initialRot;
    private bool isDragging;
    private Camera cam;

    void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }

        cam = GameObject.FindGameObjectWithTag("Room2Camera").GetComponent<Camera>();
        fireExtingTransform = transform;
        initialPos = transform.localPosition;
        initialRot = transform.localRotation;
    }

    private void OnMouseDown()
    {
        // Mouse messages reach a disabled script too.
        if (!enabled)
            return;
        screenPoint = cam.WorldToScreenPoint(transform.position);
        // The offset keeps the grab point under the pointer, and screenPoint.z keeps the object at
        // its original distance from the camera.
        offset = transform.position - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        RotateMoveCamera.isControlling = false;
        isDragging = true;

        // Without enough diamonds the guide is shown and no sound starts; OnMouseDrag then returns
        // early, so the object never moves.
        if (DiamondsManager.Instance.diamonds < diamondsNeeded)
        {
            DiamondsManager.Instance.ShowGuideToPlay(diamondsNeeded);
            return;
        }

        AudioManager.Instance.PlayLoopedEffect(effect);
    }

    private void OnMouseDrag()
    {
        if (!enabled)
            return;
        if (DiamondsManager.Instance.diamonds < diamondsNeeded)
            return;
        Vector3 _curScreen = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 CurPosition = cam.ScreenToWorldPoint(_curScreen) + offset;

        // Restarts the loop when it has stopped, for example after SetInitialPos stopped it on an
        // earlier frame.
        if (!AudioManager.Instance.sfx.isPlaying)
            AudioManager.Instance.PlayLoopedEffect(effect);

        transform.position = CurPosition;
        // Only the first visible fire is affected in each drag frame, and the return skips the
        // reset below. A fire whose renderer FireIntinsity has disabled is no longer visible, so
        // it is skipped.
        foreach (Transform obj in fire)
        {
            if (obj.GetComponent<Renderer>().isVisible)
            {
                foreach (GameObject go in ps)
                {
                    go.SetActive(true);
                }
                obj.GetComponent<FireIntinsity>().DecreaseIntinsity();
                transform.LookAt(obj);
                return;
            }
        }
        // With no fire visible, the extinguisher snaps back to its start every drag frame.
        SetInitialPos();
        return;
    }

    private void OnMouseUp()
    {
        if (!enabled)
            return;
        SetInitialPos();
    }

    public void SetInitialPos()
    {
        isDragging = false;

        AudioManager.Instance.StopLoopedEffect();
        foreach (GameObject go in ps)
        {
            go.SetActive(false);
        }

        transform.localPosition = initialPos;
        transform.localRotation = initialRot;
    }

}
