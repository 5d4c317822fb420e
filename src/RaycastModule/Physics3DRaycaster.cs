/*
 * Queries Unity 3D physics for hits and reports them as raw RaycastResult items instead of going
 * through the generic solver path, whose Perform always returns false. The raw Raycast checks the
 * type mask first. It then either collects every hit along the ray, as a sphere cast when
 * sphereRadius is positive, or only the nearest hit via Physics.Raycast. Triggers are included in
 * all cases, and each hit is converted by AddResult.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RaycastModule
{
    public class Physics3DRaycaster<TResult> : Raycaster<TResult>, IRawRaycaster
        where TResult : System.IComparable<TResult>
    {
        public RaycastType Type { get { return RaycastType.Physics; } }

        public override RaycastTypeMask TypeMask
        {
            // One bit per type: the enum value is used as the bit position.
            get { return (RaycastTypeMask)(1 << (int)Type); }
        }

        public override int Priority { get { return 1; } }

        /// <summary>
        /// Reused buffer for the NonAlloc queries; hits beyond 64 are not reported.
        /// </summary>
        private readonly RaycastHit[] hits_ = new RaycastHit[64];

        public bool Raycast(ref RaycastArgs args, IList<RaycastResult> rawResults)
        {
            if (!IsAllowed(args.typeMask))
                return false;

            int amount = 0;

            if (args.raycastAll)
            {
                if (args.sphereRadius > 0)
                {
                    amount = Physics.SphereCastNonAlloc(args.origin, args.sphereRadius,
                        args.direction, hits_, args.distance, args.layerMask,
                        QueryTriggerInteraction.Collide);
                }
                else
                {
                    amount = Physics.RaycastNonAlloc(args.origin, args.direction, hits_,
                        args.distance, args.layerMask, QueryTriggerInteraction.Collide);
                }

                for (int i = 0; i < amount; i++)
                {
                    RaycastHit hit = hits_[i];
                    AddResult(ref args, ref hit, rawResults);
                }
            }
            else
            {
                // sphereRadius is ignored on this path; only a thin ray is cast.
                RaycastHit hit;
                if (Physics.Raycast(args.origin, args.direction, out hit, args.distance,
                    args.layerMask, QueryTriggerInteraction.Collide))
                {
                    amount = 1;
                    AddResult(ref args, ref hit, rawResults);
                }
            }

            return amount > 0;
        }

        #region auxiliary

        protected override bool Perform(ref RaycastArgs args,
            IRaycastResultSolver<TResult> resultSolver,
            IList<TResult> results)
        {
            return false;
        }

        private void AddResult(ref RaycastArgs args, ref RaycastHit hit, 
            IList<RaycastResult> rawResults)
        {
            // Copies the physics hit and tags it with the current rayIndex, so hits from the
            // several dispersion rays can be told apart.
            RaycastResult item = new RaycastResult()
            {
                success = true,
                raycaster = this,
                transform = hit.collider.transform,
                collider = hit.collider,
                point = hit.point,
                normal = hit.normal,
                distance = hit.distance,
                rayIndex = args.rayIndex,
            };

            rawResults.Add(item);
        }
        #endregion
    }
}
