/*
 * Init takes the args; ResolveResult takes a hit by ref and signals breakRaycast.
 */
using HudSystem;
using UnityEngine;

namespace RaycastModule
{
    public interface IRaycastResultSolver
    {
        void Init(RaycastArgs args);
        bool ResolveResult(ref RaycastResult hit, out bool breakRaycast);
    }
}
