/*
 * Drag-to-throw dart. Dragging the mouse sets a clamped force. Releasing turns gravity on and
 * pushes the rigidbody toward the board. Then, 1.5 seconds later, DartGame is asked for the next
 * arrow unless StopInvoke cancels the call first.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
    [HideInInspector]
    public Rigidbody rb;
    private Vector3 initMousePosition;
    [SerializeField]
    private float force;
    [SerializeField]
    private float forceMultiplier;
    [SerializeField]
    private Vector2 forceBoundaries = new Vector2(90, 250);
    [SerializeField]
    private Transform board;
    private void Awake() {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1) {
            enabled = false;
            return;
        }

        rb = GetComponent<Rigidbody>();
    }
    private void OnMouseDown() {
        initMousePosition = Input.mousePosition;
    }
    private void OnMouseDrag() {
        // Dragging up raises the force: dragging up 300 pixels gives 300 / 2 = 150. Dragging down
        // gives a negative value, which the clamp lifts to forceBoundaries.x.
        force = -(initMousePosition.y - Input.mousePosition.y) / 2;
        force = Mathf.Clamp(force, forceBoundaries.x, forceBoundaries.y);
    }
    private void OnMouseUp() {
        rb.useGravity = true;
        rb.AddForce(Vector3.Normalize(board.position - transform.position) * force * forceMultiplier);
        // StopInvoke cancels this pending call.
        Invoke("SetNextArrow", 1.5f);


    }
    private void SetNextArrow() {
        DartGame.Instance.SetNextArrow();
    }
    public void StopInvoke() {
        CancelInvoke();
    }
}
