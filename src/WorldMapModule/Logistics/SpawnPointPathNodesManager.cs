/*
 * Builds the spawn-point route graph from the world map link table and looks nodes up by id.
 * OnDataLoaded walks every link entry and registers it in both directions, creating each node the
 * first time its id appears. The nodes are then kept in an array that TryGetNode scans. TryGetNode
 * needs OnDataLoaded to have run.
 */
using System.Collections.Generic;
using SolleTo.Utils;

namespace WorldMapModule.Logistics
{
	public class SpawnPointPathNodesManager : SharedObject
	{
		private SpawnPointPathNode[] nodes_;
	
		public override void OnDataLoaded()
		{
			var spawnPointNodesDict = new Dictionary<int, SpawnPointPathNode>();

			foreach (MapSpawnPointLinksEntries e in WorldMapContentMap.MapSpawnPointLinks.Values)
			{
				int spawnPointAId = e.SpawnPointAId;
				int spawnPointBId = e.SpawnPointBId;
				
				// Adding both directions makes each link usable either way.
				AddNodeNeighbour(spawnPointNodesDict, spawnPointAId, spawnPointBId, e.Distance);
				AddNodeNeighbour(spawnPointNodesDict, spawnPointBId, spawnPointAId, e.Distance);
			}

			nodes_ = spawnPointNodesDict.DictionaryValuesToArray();
		}

		private void AddNodeNeighbour(Dictionary<int, SpawnPointPathNode> nodes, int nodeA, int nodeB, int distance)
		{
			SpawnPointPathNode node;
			// Creates the node on first sight so ids seen only as link ends still get a node.
			if (!nodes.TryGetValue(nodeA, out node))
			{
				node = new SpawnPointPathNode(nodeA);
				nodes[nodeA] = node;
			}
			
			node.AddNeighbour(nodeB, distance);
		}
		
		/// <summary>
		/// Linear scan over all nodes; returns false with a null node for an unknown id.
		/// </summary>
		public bool TryGetNode(int nodeId, out SpawnPointPathNode node)
		{
			for (int i = 0; i < nodes_.Length; i++)
			{
				if (nodes_[i].Id == nodeId)
				{
					node = nodes_[i];
					return true;
				}
			}
		
			node = null;
			return false;
		}

		public override void Dispose()
		{
			nodes_ = null;
		}
	}
}
