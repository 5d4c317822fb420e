using UnityEngine;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// The cameras of the game: the player's camera once a location has set it.
    /// </summary>
    public class CameraManager : SharedObject
    {
        public Camera PlayerCamera { get; set; }

        /// <summary>
        /// A camera on the object, with its clear flags, culling mask and depth.
        /// </summary>
        public static Camera CreateCamera(GameObject gameObject, CameraClearFlags clearFlags, int cullingMask, float depth)
        {
            var camera = gameObject.AddComponent<Camera>();
            camera.clearFlags = clearFlags;
            camera.cullingMask = cullingMask;
            camera.depth = depth;
            return camera;
        }
    }
}
