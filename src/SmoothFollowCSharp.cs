using UnityEngine;



// Place the script in the Camera-Control group in the component menu
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollowCSharp : MonoBehaviour
{

    // The target we are following
    public Transform target;
    public GameObject tempObj;
    // The distance in the x-z plane to the target
    public float distance = 6.0f;
    // the height we want the camera to be above the target
    public float height = 1.5f;

    /// <summary>
    /// The per-frame Lerp factor is damping times deltaTime. At 60 fps, 2 closes about 3% of the
    /// height gap each frame, and once the product reaches 1 the camera snaps.
    /// </summary>
    public float heightDamping = 2.0f;
    /// <summary>
    /// At 60 fps, 3 gives 0.05, about 5% of the remaining yaw each frame. LerpAngle takes the short
    /// way across 360 degrees.
    /// </summary>
    public float rotationDamping = 3.0f;

    // Use this for initialization
    void Start() { }

    // Update is called once per frame
    void LateUpdate()
    {
        // Early out if we don't have a target
        if (!target)
            return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        // Only yaw and height follow the target. Pitch and roll are dropped, so the camera stays
        // level.
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // The offset uses the damped yaw, so the camera swings behind the target gradually instead
        // of snapping.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // Always look at the target
        transform.LookAt(target);
    }
}
