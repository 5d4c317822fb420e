using Pathfinding.Core;
using UnityEngine;

namespace Pathfinding.Voxels
{
	/// <summary>
	/// A walk from a start voxel to a goal voxel, or, when the goal can't be reached, to the reached
	/// voxel closest to it. Steps cost 1, DiagonalCost across a corner, plus JumpCost for each voxel
	/// climbed; nodes farther than MaxPathLength by the walk or than Radius from the start are left
	/// out.
	/// </summary>
	public class ClosestGoalAlgorithm : IAlgorithm<VoxelNode>
	{
		private readonly VoxelNode from_;
		private readonly VoxelNode to_;

		public ClosestGoalAlgorithm(VoxelNode from, VoxelNode to)
		{
			from_ = from;
			to_ = to;
			Radius = float.MaxValue;
			MaxPathLength = float.MaxValue;
			JumpCost = 1f;
			DiagonalCost = 1.4f;
		}

		public float Radius { get; set; }
		public float MaxPathLength { get; set; }
		public float JumpCost { get; set; }
		public float DiagonalCost { get; set; }
		/// <summary>
		/// Kept as the callers set it: nodes are the cells the walker stands in, over the ground.
		/// </summary>
		public int GroundHeight { get; set; }

		public PathNode<VoxelNode> BestNode { get; private set; }

		public void Init(bool allPaths)
		{
			BestNode = null;
		}

		public bool IsDone(PathNode<VoxelNode> pathNode)
		{
			if (!pathNode.WorldNode.Equals(to_))
			{
				return false;
			}
			BestNode = pathNode;
			return true;
		}

		public bool IsValid(PathNode<VoxelNode> pathNode)
		{
			return pathNode.Distance <= MaxPathLength &&
				Vector3.Distance((Vector3) pathNode.WorldNode, (Vector3) from_) <= Radius;
		}

		public void ProcessNode(PathNode<VoxelNode> pathNode)
		{
			pathNode.Cost = pathNode.Distance + pathNode.Heuristic;
			if (BestNode == null || pathNode.Heuristic < BestNode.Heuristic)
			{
				BestNode = pathNode;
			}
		}

		public float CalculateDistance(VoxelNode from, VoxelNode to)
		{
			var step = from.x != to.x && from.z != to.z ? DiagonalCost : 1f;
			return to.y > from.y ? step + (to.y - from.y) * JumpCost : step;
		}

		public float CalculateHeuristic(VoxelNode from)
		{
			return Vector3.Distance((Vector3) from, (Vector3) to_);
		}
	}
}
