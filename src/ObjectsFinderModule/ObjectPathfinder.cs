/*
 * Searches for the cheapest way to reach a requested object. Find seeds a graph search from the
 * hidden start node, with neighbours supplied by the object providers through
 * ObjectFinderSurroundProvider. When the search finishes, each location node gets a travel cost.
 * Nodes met by the voxel walk use the walked distance; the rest use straight-line distance from
 * the player, never less than the farthest walked distance. All nodes are then sorted by cost, and
 * the path to the cheapest goes to the callback.
 */
using System;
using System.Collections.Generic;
using MobsModule;
using Pathfinding.Core;
using Pathfinding.Voxels;
using PlayerModule.MyPlayer;
using UnityEngine;

namespace ObjectsFinderModule
{
    public class ObjectPathfinder : SharedObject
    {
        public FinderObjectArgs LastFinderObjectArgs => lastFinderObjectArgs_;

        private readonly List<FinderObject> cachedNodes_ = new List<FinderObject>(4);

        private ObjectsProviderManager objectsProviderManager_;
        private IVoxelNodesCustomChecker voxelNodesCustomChecker_;
        private MyPlayerModel myPlayerModel_;

        private FinderObjectArgs lastFinderObjectArgs_;
        private readonly ObjectFinderSurroundProvider surroundProvider_;
        private readonly ObjectFinderAlgorithm algorithm_;
        private readonly PathFinder<FinderObject> finder_;
        private float playerMoveSpeed_;
        private static Vector3 voxelCenterOffset_ = Vector3.one * 0.5f;
        /// <summary>
        /// nodeBounds_ is one voxel cell, re-centred per check; objectBounds_ is the box around the
        /// location node being tested.
        /// </summary>
        private Bounds nodeBounds_;
        private Bounds objectBounds_;
        /// <summary>
        /// Farthest distance the voxel walk has reached during the current Find.
        /// </summary>
        private float lastMaxOutVoxelDistance_;
        private bool disposed_;
        
        public ObjectPathfinder()
        {
            surroundProvider_ = new ObjectFinderSurroundProvider();
            algorithm_ = new ObjectFinderAlgorithm();
            finder_ = new PathFinder<FinderObject>(surroundProvider_);
            finder_.MaxSearchNodes = 2000;
            finder_.smoothPath = false;
            nodeBounds_.size = Vector3.one;
            objectBounds_.size = Vector3.one * 2;
        }

        public override void Init()
        {
            GetSharedObject(out objectsProviderManager_);
            GetSharedObject(out voxelNodesCustomChecker_);
            GetSharedObject(out myPlayerModel_);
        }

        public override void OnDataLoaded()
        {
            playerMoveSpeed_ = myPlayerModel_.input.moveSpeed;
        }

        public override void Dispose()
        {
            disposed_ = true;
        }

        public void Find(int objectType, int objectId, PathArgsCallback<FinderObject> callback)
        {
            // Reset before each search so a previous walk's reach does not raise this search's
            // distances.
            lastMaxOutVoxelDistance_ = 0;
            
            var objectArgs = new FinderObjectArgs(objectType, objectId);
            lastFinderObjectArgs_ = objectArgs;
            
            // The pool reset comes first, because every provider draws its objects from this pool
            // during the search.
            objectsProviderManager_.ResetObjectPool();
            var initialNode = objectsProviderManager_.Get<InitialFinderObjectsProvider>().GetNearestObject();
            surroundProvider_.ObjectData = objectArgs;
            
            var pathArgs = PathArgs<FinderObject>.Get(initialNode, algorithm_, (args) =>
            {
                FindNodeCosts(args, callback);
            });
            pathArgs.initAllPaths = true;
            pathArgs.cachedNodes = cachedNodes_;
            // The added validator requires that this object is not disposed and that a player
            // model still exists.
            pathArgs.Validator += (args) => !disposed_ && myPlayerModel_.model != null;

            finder_.Calculate(pathArgs);
        }

        private void FindNodeCosts(PathArgs<FinderObject> pathArgs, PathArgsCallback<FinderObject> callback)
        {
            // With no location nodes, or at most one node overall, there is nothing to rank, so
            // the path is built as the search left it.
            if (algorithm_.LocationPathNodes.Count == 0 || algorithm_.AllPathNodes.Count <= 1)
            {
                pathArgs.resultPath = finder_.ConstructPath(pathArgs);
                callback(pathArgs);
                return;
            }

            voxelNodesCustomChecker_.CheckCustomVoxelNodes(CheckDoneVoxelPathNode, () =>
            {
                ApplyDistances(pathArgs, callback);
            });
        }

        private void ApplyDistances(PathArgs<FinderObject> pathArgs,
            PathArgsCallback<FinderObject> callback)
        {
            if (myPlayerModel_.model == null)
            {
                pathArgs.resultPath = finder_.ConstructPath(pathArgs);
                callback(pathArgs);
                return;
            }
            
            var playerPosition = myPlayerModel_.model.Position;
            foreach (var node in algorithm_.LocationPathNodes)
            {
                // Nodes still listed here were not removed by the voxel walk. Their distance is
                // straight-line, raised to at least the farthest walked distance: a player 10 away
                // with a walk reach of 25 gives 25.
                var outerBounds = (playerPosition - node.WorldNode.Position).magnitude;
                if (outerBounds < lastMaxOutVoxelDistance_)
                {
                    outerBounds = lastMaxOutVoxelDistance_;
                }
                node.Cost += CalcTravelDuration(outerBounds);
            }
            // The ascending sort puts the lowest cost first, and that node becomes the end of the
            // built path.
            algorithm_.AllPathNodes.Sort((p1, p2) => p1.Cost.CompareTo(p2.Cost));
            if (algorithm_.AllPathNodes.Count > 0)
            {
                pathArgs.currentPathNode = algorithm_.AllPathNodes[0];
                pathArgs.resultPath = finder_.ConstructPath(pathArgs);
            }
            callback(pathArgs);
        }

        private bool CheckDoneVoxelPathNode(PathNode<VoxelNode> pathNode)
        {
            var nodePosition = (Vector3) pathNode.WorldNode;
            // The cell spans from its integer corner to one unit past it: voxel (4,0,7) covers 4
            // to 5, 0 to 1 and 7 to 8.
            nodeBounds_.center = nodePosition + voxelCenterOffset_;
            // The loop runs backwards because matched nodes are removed in place.
            for (var nodeInd = algorithm_.LocationPathNodes.Count - 1; nodeInd >= 0; nodeInd--)
            {
                var locationNode = algorithm_.LocationPathNodes[nodeInd];
                if (locationNode.WorldNode.Bounds != null)
                {
                    objectBounds_ = (Bounds) locationNode.WorldNode.Bounds;
                }
                else
                {
                    // Without bounds, a 2-unit box is centred on the cell holding the node's
                    // position: (3.7, 1.2, 5.9) gives centre (3.5, 1.5, 5.5). The size is reset
                    // because an earlier node's own bounds may have replaced it.
                    var objectPosition = locationNode.WorldNode.Position;
                    objectPosition.x = (int) objectPosition.x + voxelCenterOffset_.x;
                    objectPosition.y = (int) objectPosition.y + voxelCenterOffset_.y;
                    objectPosition.z = (int) objectPosition.z + voxelCenterOffset_.z;
                    objectBounds_.center = objectPosition;
                    objectBounds_.size = Vector3.one * 2;
                }
                if (nodeBounds_.Intersects(objectBounds_))
                {
                    // A location node met by the walk is charged the walked distance once. It is
                    // then removed so later voxels cannot charge it again.
                    locationNode.Cost += CalcTravelDuration(pathNode.Distance);
                    algorithm_.LocationPathNodes.RemoveAt(nodeInd);
                }
            }

            if (lastMaxOutVoxelDistance_ < pathNode.Distance)
            {
                lastMaxOutVoxelDistance_ = pathNode.Distance;
            }
            // True once every location node has been met.
            return algorithm_.LocationPathNodes.Count == 0;
        }

        private float CalcTravelDuration(float distance)
        {
            // A zero or negative move speed gives zero travel time. Example: distance 20, speed 5
            // and locationMove 2 give 8.
            var dur = playerMoveSpeed_ > 0 ? distance / playerMoveSpeed_ : 0;
            var locationMoveMultiplier = objectsProviderManager_.CostData.locationMove;
            return dur * locationMoveMultiplier;
        }
    }
}
