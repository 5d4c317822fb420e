using System.Linq;
using CraftyVoxelEngine;
using InteractiveUIModule;
using ObjectsFinderModule;
using Pathfinding.Core;
using Pathfinding.Voxels;
using PlayerModule.MyPlayer;
using UnityEngine;
using Xunit;

/// <summary>
/// The objects finder through the start and the stand-in server: the cheapest route to a mob, an
/// item's source and a zone, with its hints; then the costs of a route's steps and the walk over the
/// voxels they rest on.
/// </summary>
public class FinderTests : ServerTests
{
    private static IPath<FinderObject> Find(Boot boot, int type, int id)
    {
        IPath<FinderObject> path = null;
        var done = false;
        Shared.Get<ObjectPathfinder>().Find(type, id, args =>
        {
            path = args.resultPath;
            done = true;
        });
        Assert.True(boot.FramesUntil(() => done), boot.Output);
        return path;
    }

    [Fact]
    public void TheFinderWalksToTheNearerWolfAndItsDropAndTakesTheWorldMapToTheArenaWithItsHints()
    {
        using (var boot = BootAtLocation())
        {
            // Of the two wolves, the one 7 voxels away (map mob behaviour 3), not the one 48 away.
            var wolf = Find(boot, FinderObjectType.MOB, 1).Nodes.Last();
            Assert.Equal((FinderObjectType.MOB, 3), (wolf.ObjectType, wolf.ObjectId));
            // The wolves drop item 40, and so does the chest (map object 1), which is nearer still.
            var drop = Find(boot, FinderObjectType.ARTIKUL, 40).Nodes.Last();
            Assert.Equal((FinderObjectType.SHAPE, 1), (drop.ObjectType, drop.ObjectId));

            var model = Shared.Get<ObjectsFinderModel>();
            model.Path = Find(boot, FinderObjectType.MAP_ZONE, 2);
            Assert.Equal(new[] { FinderObjectType.START_LOCATION, FinderObjectType.WORLD_MAP_BUTTON, FinderObjectType.WORLD_MAP_SPAWN_POINT,
                FinderObjectType.WORLD_MAP_SPAWN_POINT, FinderObjectType.START_LOCATION, FinderObjectType.MAP_ZONE }, model.Path.Nodes.Select(node => node.ObjectType));
            var hints = Shared.Get<InteractiveUIController>().Elements;
            Assert.Equal(new[] { (19, 0), (20, 3), (23, 3) }, hints.Select(hint => (hint.ElementId, hint.ItemId)));
            model.Path = null;
            Assert.Empty(hints);
        }
    }

    [Fact]
    public void AStepCostsItsTargetAndTheTripOverTheWorldMapOrTheWalkOverAnotherMap()
    {
        using (var boot = BootAtLocation())
        {
            var algorithm = new ObjectFinderAlgorithm();
            algorithm.Init(true);
            FinderObject Node(int type, int map, Vector3 position, float cost) => new FinderObject { ObjectType = type, MapId = map, Position = position, Cost = cost };

            // 50 world map units on foot (2 a second), then a closed spawn point's 60.
            Assert.Equal(25f + 60f, algorithm.CalculateDistance(Node(FinderObjectType.WORLD_MAP_SPAWN_POINT, 1, Vector3.zero, 0),
                Node(FinderObjectType.WORLD_MAP_SPAWN_POINT, 2, new Vector3(30, 40, 0), 60)));
            // 10 voxels across another map at the player's 5 a second.
            Assert.Equal(2f + 3f, algorithm.CalculateDistance(Node(FinderObjectType.START_LOCATION, 2, Vector3.zero, 0),
                Node(FinderObjectType.MAP_ZONE, 2, new Vector3(10, 0, 0), 3)));
            // On the player's own map the walk is measured over the voxels afterwards.
            Assert.Equal(3f, algorithm.CalculateDistance(Node(FinderObjectType.START_LOCATION, 1, Vector3.zero, 0),
                Node(FinderObjectType.MAP_ZONE, 1, new Vector3(10, 0, 0), 3)));
        }
    }

    [Fact]
    public void TheWalkOverTheVoxelsGoesAroundAWallItCannotClimb()
    {
        using (var boot = BootAtLocation())
        {
            Assert.Equal(6f, Walk(boot, new VoxelNode(70, 33, 64)));
            var actions = Shared.Get<VoxelEngine>().voxelActions;
            for (var z = 58; z <= 70; z++)
            {
                actions.SetVoxel(new VoxelKey(67, 33, z), 1, 0);
                actions.SetVoxel(new VoxelKey(67, 34, z), 1, 0);
            }
            // Round the wall's end at z 71: 12 steps straight and 4 across corners.
            Assert.Equal(7 + 4 * 1.4142f + 5, Walk(boot, new VoxelNode(70, 33, 64)), 3);
        }
    }

    /// <summary>
    /// The walked distance from the player to the voxel.
    /// </summary>
    private static float Walk(Boot boot, VoxelNode goal)
    {
        Shared.Get<MyPlayerModel>().model.Position = new Vector3(64.5f, 33, 64.5f);
        float distance = -1;
        var done = false;
        Shared.Get<IVoxelNodesCustomChecker>().CheckCustomVoxelNodes(node =>
        {
            if (node.WorldNode.Equals(goal))
            {
                distance = node.Distance;
            }
            return distance >= 0;
        }, () => done = true);
        Assert.True(boot.FramesUntil(() => done), boot.Output);
        return distance;
    }
}
