/*
 * Runs a darts round started by a click: clicking this object moves the tagged room camera to a
 * set viewpoint, turns off RotateMoveCamera control and shows darts one at a time. Update eases
 * the camera toward whatever target is set. Each dart that hits this object is frozen and the next
 * dart is shown. After the last dart, SetNextArrow resets all darts, ends the round and eases the
 * camera back.
 */
using UnityEngine;

public class DartGame : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it points at the most recently awakened instance.
    /// </summary>
    public static DartGame Instance;
    public enum dartsGameStates { on = 1, off = 0};
    Transform cam;
    Vector3 originalPosition;
    Quaternion originalrotation;
    [SerializeField]
    Transform camNewPosition;
    Vector3 camTargetPos;
    Quaternion camTargetRot;
    bool isLerping;
    [SerializeField]
    GameObject [] darts;
    Vector3 arrowInitPos;
    Quaternion arrowInitRot;

    public dartsGameStates gameState;
    private void Awake()
    {
        Instance = this;
        // Every dart is later reset to this one pose taken from darts[0].
        arrowInitPos = darts[0].transform.position;
        arrowInitRot = darts[0].transform.rotation;
        cam = GameObject.FindGameObjectWithTag("Room1Camera").transform;
        originalPosition = cam.position;
        originalrotation = cam.rotation;
        foreach (GameObject dart in darts)
        {
            dart.SetActive(false);
        }
    }
    private void Update()
    {
        if (isLerping)
        {
            // Each frame covers a deltaTime*5 share of the remaining gap, so the motion eases out
            // and never quite arrives. The distance check below ends it.
            cam.position = Vector3.Lerp(cam.position, camTargetPos, Time.deltaTime * 5f);
            cam.rotation = Quaternion.Lerp(cam.rotation, camTargetRot, Time.deltaTime * 5f);
            if (Vector3.Distance(cam.transform.position, camTargetPos) < 0.01f)
            {
                isLerping = false;
                // Only the rotation is snapped; the position stays within 0.01 of the target.
                cam.rotation = camTargetRot;
            }
        }
        
    }
    private void OnMouseDown()
    {
        if(gameState == dartsGameStates.off)
        {
            gameState = dartsGameStates.on;
            camTargetPos = camNewPosition.position;
            camTargetRot = camNewPosition.rotation;
            RotateMoveCamera.isControlling = false;
            // The camera pose is captured again on each start, so the camera returns to where it
            // was when clicked.
            originalPosition = cam.position;
            originalrotation = cam.rotation;
            SetNextArrow();
            isLerping = true;
        }
    }
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.name.Contains("Dart"))
        {
           
            other.gameObject.GetComponent<Rigidbody>().useGravity = false;
            other.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
            // The random offset keeps stuck darts from landing on the same spot.
            other.transform.position += Vector3.right * Random.Range(-0.1f, 0.1f) + Vector3.up * Random.Range(-0.05f, 0.05f);
            other.gameObject.SendMessage("StopInvoke");
            SetNextArrow();
        }
    }
    /// <summary>
    /// Starts at -1 so the first call shows darts[0].
    /// </summary>
    int index = -1;
    public void SetNextArrow()
    {
        
        // With three darts, calls show indices 0, 1 and 2. The fourth call sees 3 >= 3 and ends
        // the round.
        if (index + 1 >= darts.Length)
        {
            index = -1;
            foreach (GameObject dart in darts)
            {
                dart.SetActive(false);
                dart.transform.position = arrowInitPos;
                dart.transform.rotation = arrowInitRot;
                dart.GetComponent<Rigidbody>().useGravity = false;
                dart.GetComponent<Rigidbody>().velocity = Vector3.zero;
            }
            gameState = dartsGameStates.off;
            
            camTargetPos = originalPosition;
            camTargetRot = originalrotation;
            RotateMoveCamera.isControlling = true;
            isLerping = true;
            return;
        }
        index++;
        darts[index].SetActive(true);
        
    }
}
