/*
 * Adds the voxel pathfinding debug controller on the given layer, only when
 * CompileConstants.EDITOR holds.
 */
namespace Pathfinding.Voxels {
	public class PathfindingVoxelsDebug {
		public static void InitModule(int layer) {
			if (CompileConstants.EDITOR)
				Shared.Add<PathfindingVoxelsDebugController>(layer);
		}
	}
}
