/*
 * Bundle contract that exposes a GameObject instance, an untyped item list, a high-priority load
 * flag and a Loaded event with no arguments.
 */
namespace GraphicsLoaderModule
{
    using System;
    using System.Collections;
    using UnityEngine;

    public interface IGraphicsBundle
    {
        event Action Loaded;

        bool HighPriorityLoad { get; set; }

        GameObject Instance { get; }

        IList Items { get; }
    }
}
