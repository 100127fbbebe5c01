/*
 * Lets the player drag the object and snaps it back to where the press began on release. In the
 * Bathroom this is blocked until diamonds reach diamondsNeeded, and in the Kitchen while
 * WaterOff.isWaterOn is set. Awake picks the camera by level name and starts a looping water
 * sound. Once Oshfot is called, dragging stops and Update ping-pongs the local position between
 * startShafet and endShafet.
 */
using UnityEngine;

public class ShafataWater : MonoBehaviour
{
    public GameObject guide;
    private Vector3 screenPoint;
    private Vector3 offset;
    private Vector3 initialPoint;

    [SerializeField]
    private AudioClip waterEffect;
    /// <summary>
    /// Cleared only by Oshfot; once false, the mouse handlers return before moving the object.
    /// </summary>
    private bool isDragging = true;

    [SerializeField]
    private Vector3 startShafet;
    [SerializeField]
    private Vector3 endShafet;

    private void Update()
    {
        // isGuideOn makes the guide activate once, not every frame after the path index reaches 2.
        if(CameraOnPath.index >= 2 && !isGuideOn)
        {
            isGuideOn = true;
            guide.SetActive(true);
        }
        if (oshfot)
        {
            // PingPong of time×5 runs 0→1→0 every 0.4 seconds, so the object sweeps back and forth
            // between the two local points.
            transform.localPosition = Vector3.Lerp(startShafet, endShafet, Mathf.PingPong(Time.time * 5, 1.0f));
        }
    }


    private void Awake()
    {
        // When the promo has not been watched, the script is disabled and cam is never assigned.
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }

        if (LevelsManager.levelsName.Equals("Kitchen"))
        {
            camTransform = GameObject.FindGameObjectWithTag("KitchenCamera").transform;
            cam = GameObject.FindGameObjectWithTag("KitchenCamera").transform.GetComponent<Camera>();
        }
        else
        {
            camTransform = GameObject.FindGameObjectWithTag("BathroomCamera").transform;
            cam = GameObject.FindGameObjectWithTag("BathroomCamera").transform.GetComponent<Camera>();
        }
        AudioManager.Instance.PlayLoopedEffect(waterEffect);
    }

    /// <summary>
    /// Shared threshold; ToiletAnimator.MoveToNextLevel also subtracts this amount.
    /// </summary>
    public static int diamondsNeeded = 5000;

    private void OnMouseDown()
    {
        if(LevelsManager.levelsName.Equals("Bathroom")  && DiamondsManager.Instance.diamonds < diamondsNeeded)
        {
            DiamondsManager.Instance.ShowGuideToPlay(diamondsNeeded);
            return;
        }

        if (LevelsManager.levelsName.Equals("Kitchen") && WaterOff.isWaterOn)
            return;

        // This is where OnMouseUp returns the object to.
        initialPoint = transform.position;

        if (!isDragging)
            return;

        guide.SetActive(false);
        GuidesManager gm = FindObjectOfType<GuidesManager>();
        if (gm != null)
            gm.DisableAllGuides();

        // The object's screen depth is kept so that later cursor points are unprojected at the
        // same distance. The offset keeps the grab point under the cursor instead of jumping the
        // object's centre to it.
        screenPoint = cam.WorldToScreenPoint(transform.position);

        offset = transform.position - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    private void OnMouseDrag()
    {
        if (LevelsManager.levelsName.Equals("Bathroom") && DiamondsManager.Instance.diamonds < diamondsNeeded)
        {
            return;
        }

        if (!isDragging)
            return;
        
        if (LevelsManager.levelsName.Equals("Kitchen") && WaterOff.isWaterOn)
            return;

        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 cursorPosition = cam.ScreenToWorldPoint(cursorPoint) + offset;

        transform.position = cursorPosition;
        Debug.Log("Dragging Shafata");
    }


    private void OnMouseUp()
    {
        if (LevelsManager.levelsName.Equals("Bathroom") && DiamondsManager.Instance.diamonds < diamondsNeeded)
        {
            return;
        }

        if (!isDragging)
            return;
        if (LevelsManager.levelsName.Equals("Kitchen"))
            if (WaterOff.isWaterOn)
                return;

        // Release returns the object to its position at the press, so a drag leaves no lasting
        // change of position.
        transform.position = initialPoint;
        
    }

    private Transform camTransform;
    private Camera cam;
    private bool oshfot = false;
    private bool isGuideOn = false;

    /// <summary>
    /// Starts the ping-pong motion and ends dragging. In the Kitchen it also disables the collider,
    /// which stops further mouse events.
    /// </summary>
    public void Oshfot()
    {
        if (LevelsManager.levelsName.Equals("Kitchen"))
            GetComponent<Collider>().enabled = false;
        oshfot = true;
        isDragging = false;
    }

}
