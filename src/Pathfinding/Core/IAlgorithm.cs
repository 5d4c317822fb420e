/*
 * Search policy applied to PathNode<T>: it checks whether a node completes the search or is valid,
 * processes nodes, and computes distance and heuristic values. It also keeps a best node, and Init
 * takes an all-paths flag.
 */
namespace Pathfinding.Core
{
	public interface IAlgorithm<T> where T : IWorldNode
	{
		PathNode<T> BestNode { get; }

		bool IsDone(PathNode<T> pathNode);
		bool IsValid(PathNode<T> pathNode);
		void ProcessNode(PathNode<T> pathNode);

		float CalculateDistance(T from, T to);
		float CalculateHeuristic(T from);

		void Init(bool allPaths);
	}
}
