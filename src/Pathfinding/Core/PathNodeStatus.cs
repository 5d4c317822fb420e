/*
 * State of a search node: none, open, closed or invalid.
 */
namespace Pathfinding.Core
{
	public enum PathNodeStatus
	{
		None,
		Open,
		Close,
		Invalid
	}
}
