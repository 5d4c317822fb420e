using System;
using Pathfinding.Core;
using PlayerModule.MyPlayer;

namespace Pathfinding.Voxels
{
	/// <summary>
	/// Walks the voxel ground out from the player, nearest voxels first, and hands each reached voxel
	/// with its walked distance to the done checker; the walk ends when the checker says so, when
	/// nothing more can be reached or after MaxSearchNodes voxels, and then the callback runs.
	/// </summary>
	public class VoxelNodesCustomChecker : SharedObject, IVoxelNodesCustomChecker, IAlgorithm<VoxelNode>
	{
		private const int MaxSearchNodes = 20000;
		private const float DiagonalCost = 1.4142f;

		private MyPlayerModel myPlayerModel_;
		private PathFinder<VoxelNode> finder_;
		private VoxelNodeCustomCheckerDelegate doneChecker_;

		public PathNode<VoxelNode> BestNode { get; private set; }

		public override void Init()
		{
			GetSharedObject(out myPlayerModel_);
			finder_ = new PathFinder<VoxelNode>(new VoxelGroundSurroundProvider { EnableDiagonals = true });
			finder_.MaxSearchNodes = MaxSearchNodes;
			finder_.smoothPath = false;
		}

		public void CheckCustomVoxelNodes(VoxelNodeCustomCheckerDelegate doneChecker, Action callback)
		{
			doneChecker_ = doneChecker;
			var start = new VoxelNode(myPlayerModel_.model.Position);
			finder_.Calculate(PathArgs<VoxelNode>.Get(start, this, args => callback()));
		}

		public void Init(bool allPaths)
		{
			BestNode = null;
		}

		public bool IsDone(PathNode<VoxelNode> pathNode)
		{
			BestNode = pathNode;
			return doneChecker_(pathNode);
		}

		public bool IsValid(PathNode<VoxelNode> pathNode)
		{
			return true;
		}

		/// <summary>
		/// Voxels come out of the walk in the order of their walked distance.
		/// </summary>
		public void ProcessNode(PathNode<VoxelNode> pathNode)
		{
			pathNode.Cost = pathNode.Distance;
		}

		public float CalculateDistance(VoxelNode from, VoxelNode to)
		{
			return from.x != to.x && from.z != to.z ? DiagonalCost : 1f;
		}

		public float CalculateHeuristic(VoxelNode from)
		{
			return 0;
		}
	}
}
