using System;
using CraftyVoxelEngine;
using Pathfinding.Core;

namespace Pathfinding.Voxels
{
	/// <summary>
	/// The neighbours of a walker on the voxel ground: the cells beside it (and across the corners
	/// with diagonals) where it can stand, up to JumpHeight higher or DropHeight lower. A cell can be
	/// stood in when it and the PassableHeight - 1 cells over it are air and the voxel under it is
	/// solid ground of the loaded world.
	/// </summary>
	public class VoxelGroundSurroundProvider : ISurroundProvider<VoxelNode>
	{
		private static readonly int[] stepsX = { 1, -1, 0, 0, 1, 1, -1, -1 };
		private static readonly int[] stepsZ = { 0, 0, 1, -1, 1, -1, 1, -1 };

		private readonly VoxelEngine engine_;

		public VoxelGroundSurroundProvider()
		{
			Shared.TryGet(out engine_);
			PassableHeight = 2;
			PassableWidth = 1;
			JumpHeight = 1;
			DropHeight = 2;
		}

		public int PassableHeight { get; set; }
		/// <summary>
		/// Kept as the callers set it: the walk treats the walker as one voxel wide.
		/// </summary>
		public int PassableWidth { get; set; }
		public bool EnableDiagonals { get; set; }
		public int JumpHeight { get; set; }
		public int DropHeight { get; set; }

		public void IterateSurround(VoxelNode node, Action<VoxelNode> iterator)
		{
			var directions = EnableDiagonals ? stepsX.Length : 4;
			for (var i = 0; i < directions; i++)
			{
				var x = node.x + stepsX[i];
				var z = node.z + stepsZ[i];
				// A diagonal step needs both straight cells beside it free.
				if (i >= 4 && (!IsFree(x, node.y, node.z, PassableHeight) || !IsFree(node.x, node.y, z, PassableHeight)))
				{
					continue;
				}
				for (var dy = JumpHeight; dy >= -DropHeight; dy--)
				{
					var y = node.y + dy;
					// Going up needs head room over the walker; going down, the cells it falls through.
					if (dy > 0 && !IsFree(node.x, node.y + PassableHeight, node.z, dy))
					{
						continue;
					}
					if (IsFree(x, y, z, dy < 0 ? PassableHeight - dy : PassableHeight) && IsSolid(x, y - 1, z))
					{
						iterator(new VoxelNode(x, y, z));
						break;
					}
				}
			}
		}

		/// <summary>
		/// Every walked step is kept.
		/// </summary>
		public bool CheckSmooth(VoxelNode cornerNode, VoxelNode targetNode)
		{
			return false;
		}

		private bool IsFree(int x, int y, int z, int height)
		{
			for (var i = 0; i < height; i++)
			{
				Voxel voxel;
				if (engine_ == null || !engine_.core.GetVoxel(new VoxelKey(x, y + i, z), out voxel) || voxel.Value != 0)
				{
					return false;
				}
			}
			return true;
		}

		private bool IsSolid(int x, int y, int z)
		{
			Voxel voxel;
			return engine_ != null && engine_.core.GetVoxel(new VoxelKey(x, y, z), out voxel) && voxel.Value != 0;
		}
	}
}
