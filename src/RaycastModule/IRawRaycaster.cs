/*
 * Raycaster described only by its single RaycastType and an integer priority.
 */
using UnityEngine;

namespace RaycastModule
{
    public interface IRawRaycaster
    {
        RaycastType Type { get; }

        int Priority { get; }
    }
}
