/*
 * Lets the player click the brush to continue the toilet sequence. Until
 * ToiletAnimator.hasUsedPrill is true, a click changes nothing. After that, it hides the brush
 * guide, resumes the animator and removes the brush.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class DragBrush : MonoBehaviour {

    private Vector3 screenPoint;
    private Vector3 offset;
    private Vector3 initialPoint;

    private Transform camTransform;
    private Camera cam;
    private void Awake ()
    {
        if (PlayerPrefs.GetInt("didWatchPromo") != 1) {
            this.enabled = false;
            return;
        }
        // Both lookups expect an object tagged BathroomCamera in the loaded scene.
        camTransform = GameObject.FindGameObjectWithTag("BathroomCamera").transform;
        cam = GameObject.FindGameObjectWithTag("BathroomCamera").GetComponent<Camera>();
    }
    private void OnMouseDown()
    {
        initialPoint = transform.position;
        if (ToiletAnimator.hasUsedPrill == false)
            return;
        ToiletAnimator.Instance.toiletBrushGuide.SetActive(false);
        ToiletAnimator.Instance.Resume();
        Destroy(gameObject);
    }
}
