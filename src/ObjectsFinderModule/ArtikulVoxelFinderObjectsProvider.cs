/*
 * Offers the voxel clusters on the base object's map that are indexed under the requested artikul,
 * each as a goal object. Cluster data comes from VoxelClustersManager per map. Each cluster
 * becomes a pooled finder object, positioned at its centre and given padded bounds. Its cost comes
 * from voxel counts, density, artikul count and respawn state.
 */
using System;
using RemoteData;
using UnityEngine;
using VoxelClusters;

namespace ObjectsFinderModule
{
    public class ArtikulVoxelFinderObjectsProvider : BaseFinderObjectsProvider
    {
        private readonly VoxelClustersManager voxelClustersManager_;
        /// <summary>
        /// Half a voxel of padding, so bounds built from voxel coordinates cover whole cells.
        /// </summary>
        private readonly Vector3 voxelBoundsOffset_ = Vector3.one * 0.5f;
        
        public ArtikulVoxelFinderObjectsProvider()
        {
            Shared.Get(out voxelClustersManager_);
        }

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, Action<FinderObject> iterator)
        {
            var mapId = baseObject.MapId;
            var listMessage = voxelClustersManager_.GetClustersListByMap(mapId);
            // No list or no clusters for the map means nothing is offered; a missing artikul entry
            // ends the same way.
            if (listMessage == null || listMessage.clusters == null) return;
            listMessage.artikulClusters.TryGetValue(args.id, out var artikulClusters);
            if (artikulClusters == null) return;
            var origin = baseObject.Position;
            foreach (var cluster in artikulClusters)
            {
                var finder = GetFinderObject(mapId, cluster);
                CalcObjectCost(finder, cluster, origin, artikulClusters.Count);
                iterator.SafeInvoke(finder);
            }
        }
        
        private void CalcObjectCost(FinderObject finderObject, VoxelClusterMessage cluster, Vector3 from,
            int clustersAmount)
        {
            var costData = objectsProviderManager_.CostData;
            
            // Tracked clusters are weighed by their tracked voxel count instead of the full count.
            // Only a cluster that is both tracked and devastated adds its respawn wait:
            // TimeToRespawn 30 with weight 0.1 adds 3.
            float voxelDensityFilter = cluster.voxelsCount * costData.actualVoxelDensity;
            if (cluster.IsTracked)
            {
                voxelDensityFilter = cluster.trackedVoxelsCount * costData.actualVoxelDensity;
            }

            float voxelDuration = 0;
            if (cluster.IsTracked && cluster.IsDevastated)
            {
                voxelDuration = cluster.TimeToRespawn * costData.voxelRespawnDuration;
            }
            float voxelDensity = (float) cluster.density * costData.voxelDensity;
            float artikulCount = cluster.artikulCount * costData.artikulCount;
            float voxelCount = cluster.voxelsCount * costData.voxelCount;
            float distance = 0;
            
            finderObject.Cost = voxelDensityFilter +
                                voxelDuration +
                                voxelDensity +
                                artikulCount +
                                voxelCount +
                                distance;
        }
        
        protected FinderObject GetFinderObject(int mapId, VoxelClusterMessage cluster)
        {
            var finder = objectsProviderManager_.GetObjectFromPool(FinderObject.VoxelClusterType, cluster.id);
            finder.MapId = mapId;
            finder.Position = cluster.center.ToVector3();
            finder.CanGoalObject = true;
            var bounds = new Bounds();
            // Example: min (0,0,0) and max (3,1,3) become bounds from (-0.5,-0.5,-0.5) to
            // (3.5,1.5,3.5).
            bounds.SetMinMax(cluster.minBounds.ToVector3() - voxelBoundsOffset_, cluster.maxBounds.ToVector3() + voxelBoundsOffset_);
            finder.Bounds = bounds;
            return finder;
        }
    }
}
