/*
 * Feeds the path finder the neighbours of a spawn point, resolved from neighbour ids to nodes
 * through the node manager.
 */
using System;
using Pathfinding.Core;

namespace WorldMapModule.Logistics
{
	public class SpawnPointPathSurroundProvider : ISurroundProvider<SpawnPointPathNode>
	{
		private readonly SpawnPointPathNodesManager pathNodesManager_;
		
		public SpawnPointPathSurroundProvider(SpawnPointPathNodesManager pathNodesManager)
		{
			pathNodesManager_ = pathNodesManager;
		}

		public void IterateSurround(SpawnPointPathNode node, Action<SpawnPointPathNode> iterator)
		{
			for (int i = 0; i < node.Neighbours.Count; i++)
			{
				SpawnPointPathNode neighbourNode;
				// Neighbour ids that resolve to no node are skipped.
				if (pathNodesManager_.TryGetNode(node.Neighbours[i].id, out neighbourNode))
				{
					iterator(neighbourNode);
				}
			}
		}
		
		/// <summary>
		/// Returning false means no path smoothing shortcut is ever taken.
		/// </summary>
		public bool CheckSmooth(SpawnPointPathNode cornerNode, SpawnPointPathNode targetNode)
		{
			return false;
		}
	}
}
