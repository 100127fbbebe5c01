/*
 * Eases the camera toward the children of pathContainer, taken in child order, on every
 * LateUpdate. The current point and the follow flag are static, so other scripts can read or set
 * them; RoseAnimationHandler, for example, watches for index 2. Points up to animLastPoint are
 * advanced automatically, or all of them if autoSetNext is set. Past that, SetNextPoint moves the
 * camera on. Reaching stopFollowingAfter or the last point hands control to RotateMoveCamera.
 */
using UnityEngine;
using UnityEngine.Animations;

public class CameraOnPath : MonoBehaviour {
    [SerializeField]
    private float smoothingFactor = 0.2f;
    [SerializeField]
    private Transform pathContainer;
    [SerializeField]
    private int animLastPoint = 2;
    [SerializeField]
    private int stopFollowingAfter = 4;

    public static int index = 0;
    public static bool isFollowingPath = true;
    [SerializeField]
    private bool autoSetNext;
    private Transform[] path;
    public static CameraOnPath Instance;
    private void Awake() {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1) {
            enabled = false;
            return;
        }

        isFollowingPath = true;
        Instance = this;
        index = 0;
        // The path is cached once here, so children added later are not followed.
        path = new Transform[pathContainer.childCount];
        for (int i = 0; i < pathContainer.childCount; i++) {
            path[i] = pathContainer.GetChild(i);
        }
    }
    private void LateUpdate() {
        if (!isFollowingPath) {
            return;
        }
        if (Vector3.Distance(transform.position, path[index].position) > 0.01f) {
            // This lerp approaches the point exponentially. With 0.2 at 60 fps, each frame closes
            // about 0.33% of the remaining gap. Rotation closes at twice that rate.
            transform.position = Vector3.Lerp(transform.position, path[index].position, smoothingFactor * Time.deltaTime);
            transform.rotation = Quaternion.Lerp(transform.rotation, path[index].rotation, 2 * smoothingFactor * Time.deltaTime);

            // The 0.02 threshold is looser than the outer 0.01 check, so this block can run on
            // several frames while the camera waits on a point it cannot leave.
            if (Vector3.Distance(transform.position, path[index].position) < 0.02f) {
                if (index < animLastPoint || autoSetNext) {
                    // The modulo wraps the last point back to 0.
                    index = (index + 1) % path.Length;
                }

                if (index == stopFollowingAfter || index == path.Length - 1) {
                    // Control is handed over only if a RotateMoveCamera sits on this same object;
                    // otherwise the camera keeps following the path.
                    if (GetComponent<RotateMoveCamera>() != null) {
                        RotateMoveCamera.isControlling = true;
                        isFollowingPath = false;
                    }
                }
            }
            Debug.Log("Camera is now on index: " + index);
        }
    }
    public static void SetPoint(int index) {
        CameraOnPath.index = index;
    }
    public void SetNextPoint() {
        index++;
    }
    public void SetNextPointAfter2Seconds() {
        // Schedules SetNextPoint 1.5 seconds later.
        Invoke("SetNextPoint", 1.5f);
    }
}
