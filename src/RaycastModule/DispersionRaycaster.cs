/*
 * Casts a spread of rays around an aimed direction for melee hit detection. DispersionRaycaster
 * converts the arguments to a world ray. In Normal mode it casts once through its WorldRaycaster,
 * and otherwise it delegates to MeleeDispersionRaycaster, which wraps that same WorldRaycaster.
 * The decorator casts a central sphere ray, up to eight cone fans depending on the mode, and a
 * final zero-radius central ray, rewriting the shared args before each cast.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RaycastModule
{
    public class DispersionRaycaster<TResult> : RaycasterComposition<TResult>
        where TResult : System.IComparable<TResult>
    {
        public DispersionRaycaster()
        {
            // Created first because the melee decorator wraps it; Perform below picks one
            // raycaster directly instead of looping over the composition.
            directRaycaster_ = new WorldRaycaster<TResult>();
            meleeRaycaster_ = new MeleeDispersionRaycaster<TResult>(directRaycaster_);

            Add(directRaycaster_);
            Add(meleeRaycaster_);
        }

        protected override bool Perform(ref RaycastArgs args,
            IRaycastResultSolver<TResult> resultSolver, IList<TResult> results)
        {
            raycastController_.ConvertToWorldRay(ref args);

            if (args.mode == RaycasterMode.Normal)
                return directRaycaster_.Raycast(ref args, resultSolver, results);

            return meleeRaycaster_.Raycast(ref args, resultSolver, results);
        }

        protected readonly MeleeDispersionRaycaster<TResult> meleeRaycaster_;
        protected readonly WorldRaycaster<TResult> directRaycaster_;
    }

    public class MeleeDispersionRaycaster<TResult> : RaycasterDecorator<TResult>
        where TResult : System.IComparable<TResult>
    {
        private Ray tmpRay;

        public MeleeDispersionRaycaster(Raycaster<TResult> wrapRaycaster) : base(wrapRaycaster)
        {
        }

        protected override bool Perform(ref RaycastArgs args, IRaycastResultSolver<TResult>
            resultSolver, IList<TResult> results)
        {
            bool success = false;

            Ray ray = new Ray(args.origin, args.direction);
            // Tilt axis for the cone rays; it is the zero vector when the ray points straight up
            // or down.
            Vector3 pitchAxis = Vector3.Cross(ray.direction, Vector3.up).normalized;
            int rayIndex = 1;
            // A missing or non-positive cone falls back to the controller's dispersion angle.
            float coneAngle = args.cone.HasValue && args.cone.Value > 0 ?
                args.cone.Value : raycastController_.MeleeRaycastDispersionAngle;

            const float SPHERE_RADIUS = 0.25f;

            success |= Raycast(ref args, ref ray, rayIndex++, resultSolver, results, SPHERE_RADIUS);

            if (args.mode >= RaycasterMode.AllIn)
            {
                // Fans at rolls 0, 90, 180 and 270 degrees; the next block adds 45, 135, 225 and
                // 315.
                for (int i = 0; i < 4; i++)
                    ConeRaycast(ref args, ray, pitchAxis, coneAngle, 90 * i,
                        ref rayIndex, resultSolver, results);
            }

            if (args.mode >= RaycasterMode.ThreeRingsConcentric)
            {
                for (int i = 0; i < 4; i++)
                    ConeRaycast(ref args, ray, pitchAxis, coneAngle, 45 + 90 * i,
                        ref rayIndex, resultSolver, results);
            }

            // Thin ray along the central direction with index 0; because args is passed by ref,
            // the caller's args end with this ray's values.
            success |= Raycast(ref args, ref ray, 0, resultSolver, results, 0f);

            return success;
        }

        private bool Raycast(ref RaycastArgs args, ref Ray ray, int rayIndex,
            IRaycastResultSolver<TResult> resultSolver, IList<TResult> results,
            float sphereRadius = 0.25f)
        {
            args.origin = ray.origin;
            args.direction = ray.direction;
            args.rayIndex = rayIndex;
            args.sphereRadius = sphereRadius;
            return wrapRaycaster_.Raycast(ref args, resultSolver, results);
        }

        private bool ConeRaycast(ref RaycastArgs args, Ray originalRay, Vector3 pitchAxis,
            float cone, float roll, ref int rayIndex, IRaycastResultSolver<TResult> resultSolver,
            IList<TResult> results)
        {
            float step = raycastController_.MeleeRaycastDispersionStep;

            // A zero step would never advance currPitch, so it is rejected along with an empty
            // cone.
            if (cone <= 0 || step <= 0)
                return false;

            float currPitch = 0;
            bool success = false;

            // The central ray covers pitch 0. With cone 30 and step 10 the rays tilt 10, 20 and 30
            // degrees; with cone 25 they tilt 10, 20 and 25, the clamp landing the last one
            // exactly on the cone edge.
            while (currPitch < cone)
            {
                currPitch = Mathf.Clamp(currPitch + step, 0, cone);
                RaycastUtils.GetTurnedRay(originalRay, pitchAxis, currPitch, roll, ref tmpRay);
                const float SPHERE_RADIUS = 0.25f;
                success |= Raycast(ref args, ref tmpRay, rayIndex++, resultSolver,
                    results, SPHERE_RADIUS);
            }

            return success;
        }
    }
}
