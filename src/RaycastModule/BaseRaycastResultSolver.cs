/*
 * Turns a raw raycast hit into a caller-defined result by dispatching on the type of the raycaster
 * that produced it. ResolveResult switches on hit.raycaster.Type and calls one of three virtual
 * per-type hooks. Subclasses override only the hooks they support. Any hook left alone, and any
 * type outside the switch, yields default(TResult), breakRaycast = true and false.
 * DefaultRaycastResultSolver overrides all three hooks, so each hit is passed through unchanged as
 * its own result with breakRaycast = true.
 */
using UnityEngine;

namespace RaycastModule
{
    public abstract class BaseRaycastResultSolver<TResult> : IRaycastResultSolver<TResult>
        where TResult : System.IComparable<TResult>
    {
        /// <summary>
        /// Empty by default; subclasses can override it to read the raycast arguments.
        /// </summary>
        public virtual void Init(RaycastArgs args)
        {
        }

        public bool ResolveResult(ref RaycastResult hit,
            out TResult result, out bool breakRaycast)
        {
            switch (hit.raycaster.Type)
            {
                case RaycastType.Voxels:
                    return ResolveVoxelResult(ref hit, out result, out breakRaycast);
                case RaycastType.Physics:
                    return ResolvePhysicResult(ref hit, out result, out breakRaycast);
                case RaycastType.UI:
                    return ResolveUIResult(ref hit, out result, out breakRaycast);
            }

            // Reached for a Type value with no case above, and handled the same way as an
            // unsupported type.
            result = default(TResult);
            breakRaycast = true;
            return false;
        }

        protected virtual bool ResolveVoxelResult(ref RaycastResult hit,
            out TResult result, out bool breakRaycast)
        {
            return FailBreakResolveResult(ref hit, out result, out breakRaycast);
        }

        protected virtual bool ResolvePhysicResult(ref RaycastResult hit,
            out TResult result, out bool breakRaycast)
        {
            return FailBreakResolveResult(ref hit, out result, out breakRaycast);
        }

        protected virtual bool ResolveUIResult(ref RaycastResult hit,
            out TResult result, out bool breakRaycast)
        {
            return FailBreakResolveResult(ref hit, out result, out breakRaycast);
        }

        /// <summary>
        /// Shared fallback for the three hooks: it reports no result (default(TResult)) and sets
        /// breakRaycast.
        /// </summary>
        private bool FailBreakResolveResult(ref RaycastResult hit,
            out TResult result, out bool breakRaycast)
        {
            result = default(TResult);
            breakRaycast = true;
            return false;
        }
    }

    public class DefaultRaycastResultSolver : BaseRaycastResultSolver<RaycastResult>
    {
        protected override bool ResolveVoxelResult(ref RaycastResult hit,
            out RaycastResult result, out bool breakRaycast)
        {
            return SuccessBreakResolveResult(ref hit, out result, out breakRaycast);
        }

        protected override bool ResolvePhysicResult(ref RaycastResult hit,
                out RaycastResult result, out bool breakRaycast)
        {
            return SuccessBreakResolveResult(ref hit, out result, out breakRaycast);
        }

        protected override bool ResolveUIResult(ref RaycastResult hit,
            out RaycastResult result, out bool breakRaycast)
        {
            return SuccessBreakResolveResult(ref hit, out result, out breakRaycast);
        }

        private bool SuccessBreakResolveResult(ref RaycastResult hit,
            out RaycastResult result, out bool breakRaycast)
        {
            // Copies the hit struct as the result, since TResult here is RaycastResult itself;
            // breakRaycast is set on success too.
            result = hit;
            breakRaycast = true;
            return true;
        }
    }
}
