/*
 * Voxel data stages in prefix order: allocate the array, fill air and error, then copy voxel data.
 */
namespace CraftyVoxelEngine
{
	public enum VoxelDataHandling
	{
		_0_None,
		_1_AllocateArray,
		_2_FillAirAndError,
		_3_CopyVoxelData
	}
}
