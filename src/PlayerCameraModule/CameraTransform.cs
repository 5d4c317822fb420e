using System.Collections.Generic;
using UnityEngine;

namespace PlayerCameraModule
{
    /// <summary>
    /// The cameras that draw with the player camera (effects, overlays): each added one takes the
    /// player camera's field of view.
    /// </summary>
    public class CameraTransform
    {
        private readonly Camera playerCamera_;
        private readonly List<Camera> cameras_ = new List<Camera>();

        public CameraTransform(Camera playerCamera)
        {
            playerCamera_ = playerCamera;
        }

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
