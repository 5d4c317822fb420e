/*
 * Pairs a numeric voxel id with its model entry and its FileHolder.
 */
using SolleTo.Infrastructure.FileSystem;
using CraftyVoxelEngine.Content;

namespace CraftyVoxelEngine
{
	public struct VoxelModelHolder
	{
		public ushort id;
		public VoxelModelsEntries Entry;
		public FileHolder holder;
	}
}
