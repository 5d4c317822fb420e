/*
 * Finds clusters of face-touching voxels that share one voxel id whose drop item id is positive.
 * It scans every voxel of the current map and caches the result. FindClusters walks the whole
 * world grid, and each unvisited drop voxel starts a breadth-first fill in FindCluster. The fills
 * share one visited set, so no voxel joins two clusters. The clusters are numbered from 1 and also
 * grouped by drop item id. A request for any map other than the location model's current one
 * returns null, and nothing in this class clears the cache.
 */
using System.Collections.Generic;
using CraftyVoxelEngine;
using CraftyVoxelEngine.Content;
using RemoteData;
using UnityEngine;

namespace VoxelClusters
{
	/// <summary>
	/// The clusters of the loaded map: touching voxels of one kind that drops an item, found over the
	/// map's voxels the first time they are asked for. Other maps' voxels are not loaded: they have
	/// none.
	/// </summary>
	public class VoxelClustersManager : SharedObject
	{
		/// <summary>
		/// The six face neighbours. Voxels that touch only at an edge or a corner are not joined.
		/// </summary>
		private static readonly VoxelKey[] sides_ =
		{
			new VoxelKey(1, 0, 0), new VoxelKey(-1, 0, 0), new VoxelKey(0, 1, 0),
			new VoxelKey(0, -1, 0), new VoxelKey(0, 0, 1), new VoxelKey(0, 0, -1)
		};

		private VoxelEngine engine_;
		private LocationModel locationModel_;
		private VoxelClustersListMessage list_;

		public override void Init()
		{
			GetSharedObject(out engine_);
			GetSharedObject(out locationModel_);
		}

		public VoxelClustersListMessage GetClustersListByMap(int mapId)
		{
			if (mapId != locationModel_.MapId)
			{
				return null;
			}
			// The list is built on the first request for the current map and then reused
			// unchanged.
			return list_ ?? (list_ = FindClusters());
		}

		private VoxelClustersListMessage FindClusters()
		{
			var list = new VoxelClustersListMessage();
			// World size in voxels: chunks per axis times the chunk size. For example, 4 chunks of
			// 16 give 64 per axis.
			var size = engine_.manager.sizeOfWorldInChunks.ToVector() * engine_.manager.ChunkSize;
			var visited = new HashSet<VoxelKey>();
			for (var x = 0; x < size.x; x++)
			for (var y = 0; y < size.y; y++)
			for (var z = 0; z < size.z; z++)
			{
				var key = new VoxelKey(x, y, z);
				VoxelsEntries entry;
				// The visited check comes first, so a voxel already taken by a cluster never
				// starts another one.
				if (!visited.Contains(key) && TryGetDropVoxel(key, out entry))
				{
					var cluster = FindCluster(key, entry.id, visited);
					// Ids run 1, 2, 3 in scan order, with z varying fastest, then y, then x.
					cluster.id = list.clusters.Count + 1;
					list.clusters.Add(cluster);
					List<VoxelClusterMessage> clusters;
					if (!list.artikulClusters.TryGetValue(entry.drop_artikul_id, out clusters))
					{
						// Clusters are grouped under their drop item id, so several voxel kinds
						// dropping the same item share one list.
						list.artikulClusters[entry.drop_artikul_id] = clusters = new List<VoxelClusterMessage>();
					}
					clusters.Add(cluster);
				}
			}
			return list;
		}

		/// <summary>
		/// The voxels of the kind that touch the first one, each giving one item.
		/// </summary>
		private VoxelClusterMessage FindCluster(VoxelKey first, int voxelId, HashSet<VoxelKey> visited)
		{
			var open = new Queue<VoxelKey>();
			open.Enqueue(first);
			visited.Add(first);
			// Bounding box, widened as each voxel is dequeued.
			VoxelKey min = first, max = first;
			var sum = Vector3.zero;
			var count = 0;
			while (open.Count > 0)
			{
				var key = open.Dequeue();
				count++;
				sum += key.ToVector();
				min = new VoxelKey(Mathf.Min(min.x, key.x), Mathf.Min(min.y, key.y), Mathf.Min(min.z, key.z));
				max = new VoxelKey(Mathf.Max(max.x, key.x), Mathf.Max(max.y, key.y), Mathf.Max(max.z, key.z));
				foreach (var side in sides_)
				{
					var next = new VoxelKey(key.x + side.x, key.y + side.y, key.z + side.z);
					VoxelsEntries entry;
					// Only the same voxel id joins. A touching voxel of another drop kind is left
					// unvisited and gets its own cluster later.
					if (!visited.Contains(next) && TryGetDropVoxel(next, out entry) && entry.id == voxelId)
					{
						visited.Add(next);
						open.Enqueue(next);
					}
				}
			}
			// Plus one because min and max are both inclusive cells. For example, x from 2 to 4
			// spans 3 voxels.
			var bounds = max.ToVector() - min.ToVector() + Vector3.one;
			// Each voxel gives one item, so the item count equals the voxel count. Density is the
			// share of the box that is filled: 6 voxels in a 3x2x2 box give 6/12 = 0.5. The center
			// is the mean voxel coordinate, so (0,0,0) and (1,0,0) give (0.5,0,0).
			return new VoxelClusterMessage
			{
				voxelsCount = count,
				artikulCount = count,
				density = count / (bounds.x * bounds.y * bounds.z),
				center = new VectorMessage(sum / count),
				minBounds = new VectorMessage(min.ToVector()),
				maxBounds = new VectorMessage(max.ToVector())
			};
		}

		private bool TryGetDropVoxel(VoxelKey key, out VoxelsEntries entry)
		{
			Voxel voxel;
			entry = null;
			// A voxel qualifies only if GetVoxel succeeds, its value is non-zero, the voxel table
			// has an entry for it, and that entry drops an item.
			return engine_.core.GetVoxel(key, out voxel) && voxel.Value != 0 &&
				VoxelContentMap.Voxels.TryGetValue(voxel.Value, out entry) && entry.drop_artikul_id > 0;
		}
	}
}
