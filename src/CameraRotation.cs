/*
 * Orbits this camera around vehicleRoot each frame while IsCameraStop is false. Dragging with the
 * left mouse button steers the orbit and zooms in, and releasing lets it drift slowly and zoom
 * back out.
 */
using UnityEngine;

public class CameraRotation : MonoBehaviour
{
    int gameScore { get; set; }
    public float cameraRotateSpeed = 5;
    public Transform vehicleRoot;

    bool vertical, horizontal;
    Vector2 startPos;
    Vector2 touchDeltaPosition;
    float x, y;

    public bool IsCameraStop = false;
    void Start()
    {
    }

    void Update()
    {
        if (!IsCameraStop)
        {
            if (Input.GetMouseButton(0))
            {
                // x is the angle in degrees turned this frame. With cameraRotateSpeed 5 the drag
                // target lies between -10 and 10, eased toward at 5 × deltaTime.
                x = Mathf.Lerp(x, Mathf.Clamp(Input.GetAxis("Mouse X"), -2f, 2f) * cameraRotateSpeed, Time.deltaTime * 5f);

                Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView, 50, 60);
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 50, Time.deltaTime);
            }
            else
            {
                x = Mathf.Lerp(x, cameraRotateSpeed * .01f, Time.deltaTime * 5f);
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 60, Time.deltaTime);
            }
            transform.RotateAround(vehicleRoot.position, Vector3.up, x);
            transform.LookAt(vehicleRoot);

        }
    }
}
