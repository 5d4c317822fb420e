/*
 * Like the plain solver, but ResolveResult also outputs a TResult, which must be comparable to
 * itself.
 */
using UnityEngine;

namespace RaycastModule
{
    public interface IRaycastResultSolver<TResult> where TResult : System.IComparable<TResult>
    {
        void Init(RaycastArgs args);

        bool ResolveResult(ref RaycastResult hit, out TResult result, out bool breakRaycast);
    }
}
