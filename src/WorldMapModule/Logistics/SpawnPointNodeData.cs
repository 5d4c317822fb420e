/*
 * Value-type pair of a spawn point id and an integer distance.
 */
using SolleTo.Infrastructure;
using UnityEngine;

namespace WorldMapModule.Logistics
{
    public struct SpawnPointNodeData
    {
        public int id;
        public int distance;
    }
}
