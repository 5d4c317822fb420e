/*
 * Groups raycasters under one combined type mask and the lowest priority among them, then runs
 * them in insertion order.
 */
using System.Collections.Generic;

namespace RaycastModule
{
    public class RaycasterComposition<TResult> : Raycaster<TResult>
        where TResult : System.IComparable<TResult>
    {
        public override RaycastTypeMask TypeMask { get { return typeMask_; } }
        public override int Priority { get { return priority_; } }

        public RaycasterComposition()
        {
        }

        public RaycasterComposition(params IRaycaster<TResult>[] raycasters)
        {
            for (int i = 0; i < raycasters.Length; i++)
                Add(raycasters[i]);
        }

        public void Add(IRaycaster<TResult> raycaster)
        {
            raycasters_.Add(raycaster);
            typeMask_ |= raycaster.TypeMask;
            priority_ = System.Math.Min(priority_, raycaster.Priority);
        }

        protected override bool Perform(ref RaycastArgs args,
            IRaycastResultSolver<TResult> resultSolder,
            IList<TResult> results)
        {
            bool success = false;
            // The cut-off is the first raycaster's priority, not the minimum. For example, with
            // priorities 0, 0, 1 the two 0s always run, and the 1 runs only if neither of them
            // succeeded.
            int minPriority = raycasters_.Count > 0 ? raycasters_[0].Priority : 0;

            for (int i = 0; i < raycasters_.Count; i++)
            {
                if (raycasters_[i].Priority > minPriority && success != false)
                    break;

                success |= raycasters_[i].Raycast(ref args, resultSolder, results);
            }

            return success;
        }

        protected RaycastTypeMask typeMask_;
        protected List<IRaycaster<TResult>> raycasters_ = new List<IRaycaster<TResult>>();
        /// <summary>
        /// Starts at int.MaxValue so the first Add sets it; an empty composition reports
        /// int.MaxValue.
        /// </summary>
        private int priority_ = int.MaxValue;
    }
}
