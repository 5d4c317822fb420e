/*
 * Base raycaster with a type mask and priority, and a generic form whose Raycast overloads take
 * args by ref and a solver, returning one TResult or filling a caller-owned list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RaycastModule
{
    public interface IRaycaster
    {
        RaycastTypeMask TypeMask { get; }

        int Priority { get; }
    }

    public interface IRaycaster<TResult> : IRaycaster where TResult : System.IComparable<TResult>
    {
        bool Raycast(ref RaycastArgs args, IRaycastResultSolver<TResult> resultSolver, out TResult result);
        bool Raycast(ref RaycastArgs args, IRaycastResultSolver<TResult> resultSolver, IList<TResult> results);
    }
}
