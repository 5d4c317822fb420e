using System.Collections.Generic;
using UnityEngine;

namespace PlayerCameraModule
{
    /// <summary>
    /// The cameras that draw with the player camera (effects, overlays): each added one takes the
    /// player camera's field of view.
    /// </summary>
    public class CameraStack
    {
        private readonly Camera playerCamera_;
        private readonly List<Camera> cameras_ = new List<Camera>();

        public CameraStack(Camera playerCamera)
        {
            playerCamera_ = playerCamera;
        }

        public Vector3 Position
        {
            get { return playerCamera_.transform.position; }
        }

        /// <summary>
        /// How far the camera stands from what it looks at.
        /// </summary>
        public float Distance { get; set; }

        /// <summary>
        /// The point the camera looks at.
        /// </summary>
        public Vector3 TargetWithOffset { get; set; }

        public void AddCamera(Camera camera)
        {
            camera.fieldOfView = playerCamera_.fieldOfView;
            cameras_.Add(camera);
        }

        public void RemCamera(Camera camera)
        {
            cameras_.Remove(camera);
        }
    }
}
