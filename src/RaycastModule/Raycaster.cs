/*
 * Base for all raycasters. It wraps an abstract Perform in a type-mask gate and adds a
 * single-result overload that reuses a PriorityList under a lock.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RaycastModule
{
    public abstract class Raycaster<TResult> : IRaycaster<TResult>, IRaycaster
        where TResult : System.IComparable<TResult>
    {
        public virtual int Priority { get { return 0; } }

        public abstract RaycastTypeMask TypeMask { get; }

        public bool Raycast(ref RaycastArgs args,
            IRaycastResultSolver<TResult> resultSolver,
            out TResult result)
        {
            // The lock keeps concurrent callers from sharing the scratch list. The result is
            // whatever the PriorityList holds at index 0, and the list is cleared so the next call
            // starts empty.
            lock (tmpResults_)
            {
                Raycast(ref args, resultSolver, tmpResults_);
                bool hasResult = tmpResults_.Count > 0;
                result = hasResult ? tmpResults_[0] : default(TResult);
                tmpResults_.Clear();
                return hasResult;
            }
        }

        public bool Raycast(ref RaycastArgs args,
            IRaycastResultSolver<TResult> resultSolver,
            IList<TResult> results)
        {
            if (!IsAllowed(args.typeMask))
                return false;

            bool success = Perform(ref args, resultSolver, results);

            // results.Count includes any items the caller put in the list beforehand.
            if (args.log && results.Count > 1)
                Log.Info("Raycast {0}, {1}, results amount:{2}", success, args, results.Count);

            return success;
        }

        protected abstract bool Perform(ref RaycastArgs args,
            IRaycastResultSolver<TResult> resultSolver,
            IList<TResult> results);

        protected virtual bool IsAllowed(RaycastTypeMask typeMask)
        {
            return (TypeMask & typeMask) != 0;
        }

        protected Raycaster()
        {
            // The controller is fetched once per instance and used by subclasses for ray
            // conversion and dispersion settings.
            Shared.Get(out raycastController_);
        }

        private readonly PriorityList<TResult> tmpResults_ = new PriorityList<TResult>();
        protected readonly RaycastController raycastController_;
    }
}
