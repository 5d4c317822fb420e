/*
 * Heuristic used for voxel paths: none, Euclidean or Manhattan distance.
 */
namespace Pathfinding.Voxels
{
	public enum HeuristicMethod
	{
		None,
		Euclidian,
		Manhattan
	}
}
