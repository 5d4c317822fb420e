/*
 * Search rules for spawn-point routes over Pathfinding.Core. Step cost is the stored edge length
 * between neighbours, and the heuristic is zero, so nodes are ranked by travelled distance alone.
 * The search stops when it reaches the goal node and keeps that node in BestNode. Every node is
 * accepted as valid.
 */
using System;
using Pathfinding.Core;

namespace WorldMapModule.Logistics
{
	public class SpawnPointPathAlgorithm : IAlgorithm<SpawnPointPathNode>
	{
		protected readonly SpawnPointPathNode startNode_;
		protected readonly SpawnPointPathNode goalNode_;
		
		public SpawnPointPathAlgorithm(SpawnPointPathNode startNode, SpawnPointPathNode goalNode)
		{
			startNode_ = startNode;
			goalNode_ = goalNode;
		}
		
		/// <summary>
		/// Reset to null by Init and set by IsDone once the goal is reached.
		/// </summary>
		public PathNode<SpawnPointPathNode> BestNode { get; private set; }

		/// <summary>
		/// Writes the edge length onto the source node as a side effect.
		/// </summary>
		public float CalculateDistance(SpawnPointPathNode from, SpawnPointPathNode to)
		{
			from.Cost = from.GetNeighbourDistanceById(to.Id);
			return from.Cost;
		}

		/// <summary>
		/// Zero estimate: no node is preferred by guessed remaining distance.
		/// </summary>
		public float CalculateHeuristic(SpawnPointPathNode from)
		{
			return 0f;
		}

		public void Init(bool allPaths)
		{
			BestNode = null;
		}

		/// <summary>
		/// Matches by Equals against the goal node given to the constructor.
		/// </summary>
		public bool IsDone(PathNode<SpawnPointPathNode> pathNode)
		{
			if (pathNode.WorldNode.Equals(goalNode_))
			{
				BestNode = pathNode;
				return true;
			}

			return false;
		}

		public bool IsValid(PathNode<SpawnPointPathNode> pathNode)
		{
			return true;
		}

		/// <summary>
		/// The algorithm's rule for a visited node's cost.
		/// </summary>
		public void ProcessNode(PathNode<SpawnPointPathNode> pathNode)
		{
			// The distance travelled already includes the edge into this node.
			pathNode.Cost = pathNode.Distance;
		}
	}
}
