/*
 * A spray tool held with the mouse. Pressing it, once diamonds reach diamondsNeeded, starts a
 * looping sound, pauses the camera path, shows the gas effect and records the pose to return to.
 * While dragging, the tool follows the cursor, and each drag frame has a 5% chance (a roll above
 * 9.5 out of 10) to lower both firefly particle caps by one. When the firefly cap reaches 1,
 * LastLevel is stored as 4 unless already 5 and the next button appears. The fireflies and the
 * tool are then destroyed and the price is charged. Releasing restores the path, hides the gas and
 * puts the tool back.
 */
using UnityEngine;

public class SprayScript : MonoBehaviour
{
    public static int diamondsNeeded = 5000;

    [SerializeField]
    private AudioClip sprayEffect;
    public GameObject nextBtn;
    private Vector3 _mouseReference;
    public GameObject gasPs;
    public ParticleSystem fireFlysPS;
    public ParticleSystem fireFlysLightPS;
    private Vector3 screenPoint;
    private Vector3 offset;
    private Vector3 initialPos;
    private Quaternion initialRot;

    Camera cam;

    private void Awake()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            enabled = false;
            return;
        }
        cam = GameObject.FindGameObjectWithTag("BathroomCamera").GetComponent<Camera>();
        initialPos = transform.localPosition;
        initialRot = transform.localRotation;
    }

    void OnMouseDown()
    {
        if(DiamondsManager.Instance.diamonds < diamondsNeeded)
        {
            DiamondsManager.Instance.ShowGuideToPlay(diamondsNeeded);
            return;
        }

        AudioManager.Instance.PlayLoopedEffect(sprayEffect);
        CameraOnPath.isFollowingPath = false;
        gasPs.SetActive(true);
        // Recorded again on each press, so SetInitialPos returns to the pose at press time rather
        // than the one from Awake.
        initialPos = transform.localPosition;
        initialRot = transform.localRotation;
        screenPoint = cam.WorldToScreenPoint(transform.position);

        offset = transform.position - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseDrag()
    {
        if (DiamondsManager.Instance.diamonds < diamondsNeeded)
        {
            return;
        }

        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 cursorPosition = cam.ScreenToWorldPoint(cursorPoint) + offset;
        transform.position = cursorPosition;

        var probability = Random.Range(0f, 10f);
        fireFlysPS.maxParticles -= probability > 9.5f ? 1 : 0;
        fireFlysLightPS.maxParticles -= probability > 9.5f ? 1 : 0;
        if (fireFlysPS.maxParticles <= 1)
        {
            if (PlayerPrefs.GetInt("LastLevel", 0) != 5)
            {
                PlayerPrefs.SetInt("LastLevel", 4);
            }
            AudioManager.Instance.StopLoopedEffect();
            nextBtn.SetActive(true);
            CameraOnPath.isFollowingPath = true;
            Destroy(fireFlysLightPS.gameObject);
            Destroy(fireFlysPS.gameObject);
            // Charged only on completion; pressing and dragging cost nothing.
            DiamondsManager.Instance.SubPoints(diamondsNeeded);
            Destroy(this.gameObject);
        }
    }
    private void OnMouseUp()
    {
        SetInitialPos();
    }

    public void SetInitialPos()
    {
        AudioManager.Instance.StopLoopedEffect();
        CameraOnPath.isFollowingPath = true;
        gasPs.SetActive(false);
        transform.localPosition = initialPos;
        transform.localRotation = initialRot;
    }
}
