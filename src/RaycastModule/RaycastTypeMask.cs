/*
 * One bit per RaycastType (UI 1, Physics 2, Voxels 4, World 6); All sets every bit except the sign
 * bit.
 */
using System;

namespace RaycastModule
{
    [Flags]
    public enum RaycastTypeMask
    {
        None = 0,

        UI = 1 << (int)RaycastType.UI,
        Physics = 1 << (int)RaycastType.Physics,
        Voxels = 1 << (int)RaycastType.Voxels,

        World = Physics | Voxels,

        All = int.MaxValue,
    }
}
