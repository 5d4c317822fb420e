/*
 * Holds the search state for one world node. Parent links form the result chain, Distance is the
 * route cost so far, and Next and Prev thread the node into PriorityQueue's list, which orders by
 * Cost. Init resets a pooled node but leaves Heuristic, Cost and the queue links as they were.
 */
using System;

namespace Pathfinding.Core {
	[Serializable]
	public sealed class PathNode<T> : IComparable<PathNode<T>> where T : IWorldNode {
		public T WorldNode;

		public PathNode<T> Parent;
		public float Heuristic;
		public float Distance;
		public float Cost;

		public PathNodeStatus Status;

		public PathNode<T> Next;
		public PathNode<T> Prev;

		public PathNode() { }

		public PathNode(T worldNode, PathNode<T> parent) {
			WorldNode = worldNode;
			Parent = parent;
		}

		public int CompareTo(PathNode<T> obj) {
			var otherNode = obj;

			if (otherNode == null)
				return 0;

			if (Cost < otherNode.Cost)
				return -1;

			if (Cost > otherNode.Cost)
				return 1;

			return 0;
		}

		public PathNode<T> Init(T worldNode, PathNode<T> parent) {
			WorldNode = worldNode;
			Parent = parent;
			Status = PathNodeStatus.None;
			Distance = 0f;

			return this;
		}
	}
}
