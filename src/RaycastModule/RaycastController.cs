using System;
using System.Collections.Generic;
using PlayerCameraModule;
using UnityEngine;

namespace RaycastModule
{
    /// <summary>
    /// The game's raycasts: a ray from a world point, the screen or the camera, sent as one ray or a
    /// melee cone of rays, with the solver deciding what each hit is.
    /// </summary>
    public class RaycastController : SharedObject
    {
        private readonly Dictionary<Type, object> raycasters_ = new Dictionary<Type, object>();

        public float MeleeRaycastDispersionAngle { get; set; }

        public float MeleeRaycastDispersionStep { get; set; }

        public bool Raycast<TResult>(RaycastArgs args, IRaycastResultSolver<TResult> resultSolver, out TResult result)
            where TResult : IComparable<TResult>
        {
            object raycaster;
            if (!raycasters_.TryGetValue(typeof(TResult), out raycaster))
            {
                raycaster = new DispersionRaycaster<TResult>();
                raycasters_[typeof(TResult)] = raycaster;
            }
            resultSolver.Init(args);
            return ((DispersionRaycaster<TResult>) raycaster).Raycast(ref args, resultSolver, out result);
        }

        public bool Raycast(RaycastArgs args, out RaycastResult result)
        {
            return Raycast(args, new DefaultRaycastResultSolver(), out result);
        }

        /// <summary>
        /// A screen point or the camera as origin becomes the camera's ray in the world.
        /// </summary>
        public void ConvertToWorldRay(ref RaycastArgs args)
        {
            PlayerCameraManager cameraManager;
            if (args.originType == RaycastOrigin.WorldPoint || !Shared.TryGet(out cameraManager) || cameraManager.PlayerCamera == null)
            {
                return;
            }
            Ray ray = args.originType == RaycastOrigin.Screen
                ? cameraManager.PlayerCamera.ScreenPointToRay(args.origin)
                : new Ray(cameraManager.Transform.position, cameraManager.Transform.forward);
            args.origin = ray.origin;
            args.direction = ray.direction;
            args.originType = RaycastOrigin.WorldPoint;
        }
    }
}
