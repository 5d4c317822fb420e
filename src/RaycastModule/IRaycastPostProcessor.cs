/*
 * Takes raycast args and a result list, which it may change in place.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RaycastModule
{
    public interface IRaycastPostProcessor
    {
        void PostProcess(RaycastArgs args, List<RaycastResult> results);
    }
}
