using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Chase camera. It stays a set distance behind the target on the x-z plane with damped yaw and
    /// height, and always faces the target.
    /// </summary>
    public class SmoothFollow : MonoBehaviour
    {
        [SerializeField] private Transform target;
        /// <summary>
        /// Both dampings default to 0. That makes every Lerp factor 0 and freezes yaw and height
        /// unless they are set in the Inspector.
        /// </summary>
        [SerializeField] private float rotationDamping;
        [SerializeField] private float heightDamping;
        [SerializeField] private float distance = 10f;
        [SerializeField] private float height = 5.0f;

        // Use this for initialization
        private void Start()
        { }


        // Update is called once per frame
        private void LateUpdate()
        {
            // Early out if we don't have a target
            if (!target)
                return;

            // Only yaw and height follow the target. Pitch and roll are dropped, so the camera
            // stays level.
            var wantedRotationAngle = target.eulerAngles.y;
            var wantedHeight = target.position.y + height;

            // Starting from the camera's own values lets the damping carry over from frame to
            // frame.
            var currentRotationAngle = transform.eulerAngles.y;
            var currentHeight = transform.position.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);

            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping*Time.deltaTime);

            // Convert the angle into a rotation
            var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target.position;
            // The offset uses the damped yaw, not the target's, so the camera swings round behind
            // the target gradually.
            transform.position -= currentRotation*Vector3.forward*distance;

            // Set the height of the camera
            transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

            // Always look at the target
            transform.LookAt(target);
        }
    }
}
