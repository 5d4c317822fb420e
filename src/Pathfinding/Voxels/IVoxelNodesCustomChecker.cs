/*
 * Shared object that runs custom voxel node checks, taking a checker delegate and a completion
 * callback.
 */
namespace Pathfinding.Voxels
{
	using System;

	public interface IVoxelNodesCustomChecker : ISharedObject
	{
		void CheckCustomVoxelNodes(VoxelNodeCustomCheckerDelegate doneChecker, Action callback);
	}
}
