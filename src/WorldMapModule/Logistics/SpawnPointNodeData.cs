using SolleTo.Context;
using SolleTo.Context.Controller;
using SolleTo.Infrastructure;
using Scenario;
using UnityEngine;

namespace WorldMapModule.Logistics
{
    /// <summary>
    /// A spawn point id paired with its distance, as an integer.
    /// </summary>
    public struct SpawnPointNodeData
    {
        public int id;
        public int distance;
    }
}
