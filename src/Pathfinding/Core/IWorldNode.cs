/*
 * Minimal pathfinding node, which exposes only a float cost.
 */
namespace Pathfinding.Core
{
	public interface IWorldNode
	{
		float Cost { get; }
	}
}
