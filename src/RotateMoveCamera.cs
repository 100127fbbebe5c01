/*
 * Turns the camera while the mouse button or a touch is held, using how far the pointer has moved
 * from where the press began. The flags are static and so are shared: isControlling is cleared
 * when a CameraOnPath sits on the same object, and turning is skipped while Draggable reports a
 * drag. Yaw has no limit, while pitch is clamped between minY and maxY.
 */
using UnityEngine;

public class RotateMoveCamera : MonoBehaviour
{
    private float _sensitivity;
    private Vector3 _mouseReference;
    private Vector3 _mouseOffset;
    private Vector3 _CamRot;
    /// <summary>
    /// Static, so one press state is shared by every instance and can be read by other scripts.
    /// </summary>
    public static bool _isRotating = false;

    [SerializeField] public float minX = -360, maxX = 360;
    [SerializeField] public float minY = -30, maxY = 30;
    [SerializeField] public float sensX = 0.4f, sensY = 0.4f;

    public static bool isControlling = true;

    private GameObject Camera;

    float rotationY = 0F;
    float rotationX = 0F;

    float MouseX;
    float MouseY;

    // Use this for initialization
    void Start()
    {
        Camera = this.gameObject;
        _sensitivity = 0.4f;
        // Store the  rotations.
        _CamRot = Camera.transform.localEulerAngles;
        // The look starts from them, with the pitch read as -180 to 180.
        rotationX = _CamRot.y;
        // For example, a stored x of 350 becomes -10, so rotationY starts at 10; the sign is
        // flipped back when the angles are written.
        rotationY = -(_CamRot.x > 180 ? _CamRot.x - 360 : _CamRot.x);

        // isControlling is static, so a path camera turns free look off for every instance.
        if (GetComponent<CameraOnPath>() != null)
            isControlling = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isControlling == false)
            return;

        // watch for mouse button down/up
        if (Input.GetMouseButtonDown(0))
        {
            _isRotating = true;
            _mouseReference = Input.mousePosition;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            _isRotating = false;
        }

        //for Phone Input
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                _isRotating = true;
                // The touch path also takes its reference point from Input.mousePosition.
                _mouseReference = Input.mousePosition;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                _isRotating = false;
            }
        }


        // while dragging (and not dragging an object) look around
        if (_isRotating && Draggable.isDragging == false)
        {
            // The offset is measured from the press point, not from the previous frame.
            _mouseOffset = (Input.mousePosition - _mouseReference);

            float mouseX = -_mouseOffset.x;
            float mouseY = -_mouseOffset.y;

            // Turning is applied only when the offset differs from the last frame, so a pointer
            // held still stops the turn even when it is far from the start. For example, an x
            // offset of 100 with sensX 0.4 at 60 fps adds about -0.67 degrees of yaw.
            if (mouseX != MouseX || mouseY != MouseY)
            {
                rotationX += mouseX * sensX * Time.deltaTime;
                rotationY += mouseY * sensY * Time.deltaTime;

                rotationY = Mathf.Clamp(rotationY, minY, maxY);

                MouseX = mouseX;
                MouseY = mouseY;

                // rotationY is negated back into the x angle, and roll stays at zero.
                Camera.transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
            }
        }
    }
}
