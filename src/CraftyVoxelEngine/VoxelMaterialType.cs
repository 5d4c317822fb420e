/*
 * Integer ids that pick the native material slot for solid or cutout voxels.
 */
namespace CraftyVoxelEngine
{
	public class VoxelMaterialType
	{
		public static readonly int SOLID = 0;
		public static readonly int CUTOUT = 1;
	}
}
