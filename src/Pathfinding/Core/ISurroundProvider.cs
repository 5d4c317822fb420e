/*
 * Passes each neighbor of a node to a callback and tests a corner node against a target node for
 * smoothing.
 */
namespace Pathfinding.Core
{
	using System;

	public interface ISurroundProvider<T> where T : IWorldNode
	{
		void IterateSurround(T node, Action<T> iterator);
		bool CheckSmooth(T cornerNode, T targetNode);
	}
}
