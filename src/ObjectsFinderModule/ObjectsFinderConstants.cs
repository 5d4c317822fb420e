/*
 * Gives the values of the global FinderObjectType new PascalCase names inside this namespace.
 * Because they are const ints, they work as switch labels and attribute arguments. They are copied
 * in at compile time, so code that uses them must be rebuilt when the global values change. Most
 * names follow the global ones; WorldMapPoint takes WORLD_MAP_SPAWN_POINT.
 */
namespace ObjectsFinderModule
{
    /// <summary>
    /// The finder's constants.
    /// </summary>
    public static class ObjectsFinderConstants
    {
        /// <summary>
        /// The object types by name: the ids of the global FinderObjectType.
        /// </summary>
        public static class FinderObjectType
        {
            /// <summary>
            /// global:: is needed because this nested class is also named FinderObjectType and
            /// would otherwise hide the global one.
            /// </summary>
            public const int Initial = global::FinderObjectType.INITIAL;
            public const int StartLocation = global::FinderObjectType.START_LOCATION;
            public const int WorldMapPoint = global::FinderObjectType.WORLD_MAP_SPAWN_POINT;
            public const int VoxelCluster = global::FinderObjectType.VOXEL_CLUSTER;
            public const int Mob = global::FinderObjectType.MOB;
            public const int Shape = global::FinderObjectType.SHAPE;
            public const int WorldMapButton = global::FinderObjectType.WORLD_MAP_BUTTON;
            public const int Artikul = global::FinderObjectType.ARTIKUL;
            public const int MapZone = global::FinderObjectType.MAP_ZONE;
            public const int Building = global::FinderObjectType.BUILDING;
            public const int MobGroup = global::FinderObjectType.MOB_GROUP;
            public const int Recipe = global::FinderObjectType.RECIPE;
            public const int MobSpawn = global::FinderObjectType.MOB_SPAWN;
            public const int RadioButton = global::FinderObjectType.RADIO_BUTTON;
            public const int QuestDialog = global::FinderObjectType.QUEST_DIALOG;
        }
    }
}
