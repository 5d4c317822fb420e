/*
 * Turns a finder object type constant into a readable name.
 */
namespace ObjectsFinderModule
{
    using static ObjectsFinderConstants;

    public class ObjectsFinderUtils
    {
        public static string GetFinderObjectName(int objectType)
        {
            // Each case returns a fixed label. Any type value without a case here returns Unknown,
            // so a new type constant needs its own case to get a name.
            switch (objectType)
            {
                case FinderObjectType.Initial:
                    return "Initial";
                case FinderObjectType.StartLocation:
                    return "Start Location";
                case FinderObjectType.WorldMapPoint:
                    return "World Map Point";
                case FinderObjectType.VoxelCluster:
                    return "Voxel Cluster";
                case FinderObjectType.Mob:
                    return "Mob";
                case FinderObjectType.Shape:
                    return "Shape";
                case FinderObjectType.WorldMapButton:
                    return "World Map Button";
                case FinderObjectType.Artikul:
                    return "Artikul";
                case FinderObjectType.MapZone:
                    return "Map Zone";
                case FinderObjectType.Building:
                    return "Building";
                case FinderObjectType.MobGroup:
                    return "Mob Group";
                case FinderObjectType.Recipe:
                    return "Recipe";
                case FinderObjectType.MobSpawn:
                    return "Mob Spawn";
                default:
                    return "Unknown";
            }
        }
    }
}
