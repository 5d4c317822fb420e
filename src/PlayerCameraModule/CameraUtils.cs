/*
 * Static vector helpers that place a camera target relative to the camera's facing and project
 * points onto planes.
 */
namespace PlayerCameraModule
{
    using UnityEngine;

    public class CameraUtils
    {
        public static Vector3 CalcTargetWithOffset(Transform cameraTransfrom, Vector3 targetPosition, Vector3 localOffset)
        {
            Vector3 forward = cameraTransfrom.forward;
            // Flattening forward keeps localOffset.z from moving the target vertically when the
            // camera pitches.
            forward.y = 0f;
            forward.Normalize();
            return targetPosition + cameraTransfrom.right * localOffset.x + Vector3.up * localOffset.y + forward * localOffset.z;
        }

        public static Vector3 CalcTargetOffset(Transform cameraTransfrom, Vector3 targetPosition, Vector3 worldOffset)
        {
            Vector3 vector = cameraTransfrom.InverseTransformDirection(worldOffset - targetPosition);
            vector.y = vector.z;
            vector.z = 0f;
            return targetPosition + vector;
        }

        public static Vector3 ProjectPointOnPlane(Vector3 planeNormal, Vector3 planePoint, Vector3 point)
        {
            float distance = Vector3.Dot(planeNormal, point - planePoint);
            // Negating the signed distance moves the point back onto the plane; planeNormal must
            // be unit length.
            distance *= -1f;
            Vector3 offset = planeNormal * distance;
            return point + offset;
        }
    }
}
