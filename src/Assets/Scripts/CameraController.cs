/*
 * Pans this object from the movement input axes and zooms the main camera by field of view with
 * the scroll wheel.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public float moveSpeed;
    Camera cam;
    float targetFov = 50f;
    float minFov = 15f;
    float maxFov = 90f;

    void Awake()
    {
        cam = Camera.main;
    }

    void Update()
    {
        Move();
        Zoom();
    }

    void Move()
    {
        float horizonatalMove = Input.GetAxis("Horizontal");
        float verticalMove = Input.GetAxis("Vertical");

        // Forward uses the world Z axis, sideways this object's own right vector.
        Vector3 move = Vector3.forward * verticalMove + transform.right * horizonatalMove;

        transform.position += move * moveSpeed * Time.deltaTime;
    }

    void Zoom()
    {
        if (Input.mouseScrollDelta.y > 0)
        {
            targetFov -= 5;
        }
        if (Input.mouseScrollDelta.y < 0)
        {
            targetFov += 5;
        }

        // Steps of 5 are clamped to 15–90 degrees, and the result is applied every frame.
        targetFov = Mathf.Clamp(targetFov, minFov, maxFov);
        cam.fieldOfView = targetFov;
    }
}
