using UnityEngine;

namespace RaycastModule
{
    public static class RaycastUtils
    {
        /// <summary>
        /// The ray turned by pitch degrees about the pitch axis, then rolled about its own direction.
        /// </summary>
        public static void GetTurnedRay(Ray ray, Vector3 pitchAxis, float pitch, float roll, ref Ray result)
        {
            Vector3 direction = Quaternion.AngleAxis(roll, ray.direction) * (Quaternion.AngleAxis(pitch, pitchAxis) * ray.direction);
            result = new Ray(ray.origin, direction);
        }
    }
}
