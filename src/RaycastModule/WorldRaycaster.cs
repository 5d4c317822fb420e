/*
 * Collects raw hits from a physics raycaster and a VoxelsRaycaster into one PriorityList. It then
 * passes each hit to the result solver, which turns the hit into a typed result and decides
 * whether the scan stops.
 */
using System.Collections.Generic;
using CraftyVoxelEngine;

namespace RaycastModule
{
    /// <summary>
    /// Casts the ray against the colliders and the voxels, and hands the raw hits, nearest first, to
    /// the solver until it breaks the raycast.
    /// </summary>
    public class WorldRaycaster<TResult> : Raycaster<TResult>
        where TResult : System.IComparable<TResult>
    {
        private readonly Physics3DRaycaster<TResult> physics_ = new Physics3DRaycaster<TResult>();
        private readonly PriorityList<RaycastResult> rawResults_ = new PriorityList<RaycastResult>();
        private readonly VoxelsRaycaster voxels_ = new VoxelsRaycaster();

        public override RaycastTypeMask TypeMask { get { return RaycastTypeMask.World; } }

        protected override bool Perform(ref RaycastArgs args, IRaycastResultSolver<TResult> resultSolver, IList<TResult> results)
        {
            // Cleared on entry and again on exit, so no hit from an earlier call is reused or kept
            // alive.
            rawResults_.Clear();
            physics_.Raycast(ref args, rawResults_);
            voxels_.Raycast(ref args, rawResults_);

            bool success = false;
            for (int i = 0; i < rawResults_.Count; i++)
            {
                RaycastResult hit = rawResults_[i];
                TResult result;
                bool breakRaycast;
                // The solver may reject a hit and still ask to stop, so breakRaycast is checked
                // either way.
                if (resultSolver.ResolveResult(ref hit, out result, out breakRaycast))
                {
                    results.Add(result);
                    success = true;
                }
                if (breakRaycast)
                {
                    break;
                }
            }
            rawResults_.Clear();
            // True when at least one hit was resolved into a result.
            return success;
        }
    }
}
