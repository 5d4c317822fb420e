using Pathfinding.Core;
using UnityEngine;

namespace ObjectsFinderModule
{
    /// <summary>
    /// One node of a route: an object of a type and id on a map, its place (and its bounds, when it
    /// has any), its own cost, whether it can end a route or is hidden from the hints, and the provider
    /// that gives its neighbours.
    /// </summary>
    public class FinderObject : IWorldNode
    {
        public const int LocationType = ObjectsFinderConstants.FinderObjectType.StartLocation;
        public const int MobType = ObjectsFinderConstants.FinderObjectType.Mob;
        public const int MapMobType = ObjectsFinderConstants.FinderObjectType.MobSpawn;
        public const int MapZoneType = ObjectsFinderConstants.FinderObjectType.MapZone;
        public const int BuildingType = ObjectsFinderConstants.FinderObjectType.Building;
        public const int CraftArtikulType = ObjectsFinderConstants.FinderObjectType.Recipe;
        public const int VoxelClusterType = ObjectsFinderConstants.FinderObjectType.VoxelCluster;

        public int ObjectType { get; set; }
        public int ObjectId { get; set; }
        public int MapId { get; set; }
        public Vector3 Position { get; set; }
        public Bounds? Bounds { get; set; }
        public float Cost { get; set; }
        public bool CanGoalObject { get; set; }
        public bool Hidden { get; set; }
        public IFinderObjectsProvider ObjectsProvider { get; set; }

        /// <summary>
        /// A pooled object taken for a new type and id: the rest is cleared.
        /// </summary>
        public void Reset(int objectType, int objectId)
        {
            ObjectType = objectType;
            ObjectId = objectId;
            MapId = 0;
            Position = Vector3.zero;
            Bounds = null;
            Cost = 0;
            CanGoalObject = false;
            Hidden = false;
            ObjectsProvider = null;
        }
    }
}
