using UnityEngine;
public class SmoothCamera : MonoBehaviour
{
    /// <summary>
    /// Camera stays off the target's position by this offset; z of -10 keeps it in front of the 2D
    /// scene.
    /// </summary>
    [SerializeField]
    private Transform target;

    // Adjust the camera's y-coordinate
    private Vector3 offset = new Vector3(0f, -1f, -10f);
    public float smoothTime = 0.1f;

    /// <summary>
    /// SmoothDamp updates this every step, so it must persist between calls.
    /// </summary>
    private Vector3 velocity = Vector3.zero;

    void FixedUpdate()
    {
        // Calculate the target position with the adjusted offset
        Vector3 targetPosition = target.position + offset;

        // Move the camera toward the target position
        transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothTime);
    }
}
