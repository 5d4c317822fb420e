/*
 * Runs a best-first search over world nodes, either queued through AsyncWorkManager or run on the
 * caller's thread. The cost rules come from an IAlgorithm and the neighbours from an
 * ISurroundProvider. CalculateTask seeds the open queue with the start node and pops the cheapest
 * node, with IterateSurround relaxing each neighbour. This continues until the algorithm reports
 * done, the queue empties, or MaxSearchNodes nodes have been recorded. ConstructPath then follows
 * Parent links back from currentPathNode, optionally skipping nodes that CheckSmooth allows. open_
 * and currentArgs_ are instance fields shared by every call, so one instance must not run two
 * searches at once.
 */
using System;
using System.Collections.Generic;

namespace Pathfinding.Core {
	public class PathFinder<T> : IPathFinder<T> where T : IWorldNode {
		private readonly ISurroundProvider<T> surroundProvider_;
		private readonly PriorityQueue<T> open_ = new PriorityQueue<T>();
		private PathArgs<T> currentArgs_;
		public bool allowBestNode = true;

		public int allowError = 0;

		public bool smoothPath = true;

		public PathFinder(ISurroundProvider<T> surroundProvider) {
			MaxSearchNodes = 700;
			surroundProvider_ = surroundProvider;
			// Caching the method-group delegate once avoids allocating a new delegate for every
			// expanded node.
			surroundIterator_ = IterateSurround;
		}

		public int MaxSearchNodes {
			get;
			set;
		}

		public void Calculate(PathArgs<T> args) {
			var work = AsyncWork.Create<PathArgs<T>>(args, CalculateTask,
					args.InvokeCallback, true, args.Validate);
			work.workType = args.heavy ? WorkType.HEAVY : WorkType.MOB;
			work.debugName = "PathFinderCalculate";

			AsyncWorkManager.AddWork(work);
		}

		private void CalculateTask(PathArgs<T> args) {
			currentArgs_ = args;

			open_.Clear();
			IAlgorithm<T> algorithm = currentArgs_.algorithm;
			algorithm.Init(args.initAllPaths);

			// The start node keeps Distance 0 from Init and is opened without IsValid or a
			// heuristic.
			PathNode<T> pathNode = args.pathNodesPool.Get().Init(args.start, null);
			pathNode.Status = PathNodeStatus.Open;
			args.pathNodes[args.start.GetHashCode()] = pathNode;

			open_.Push(pathNode);

			// The cap counts every recorded node, including invalid and unexpanded ones; the check
			// runs before each expansion, so the last expansion can push the count past it.
			while (!open_.Empty && args.pathNodes.Count < MaxSearchNodes) {
				args.currentPathNode = open_.Pop();

				if (algorithm.IsDone(args.currentPathNode)) {
					// On success the popped goal node is the result, whatever allowBestNode says.
					return;
				}

				args.currentPathNode.Status = PathNodeStatus.Close;
				surroundProvider_.IterateSurround(args.currentPathNode.WorldNode, surroundIterator_);
			}

			// When the goal is not reached, the result falls back to the algorithm's best node, or
			// to null, in which case ConstructPath returns null.
			args.currentPathNode = allowBestNode ? algorithm.BestNode : null;
		}

		public void CalculateAndConstructPath(PathArgs<T> args) {
			var work = AsyncWork.Create<PathArgs<T>>(args, (pathArgs) => {
				CalculateAndConstructPathAsync(pathArgs);
			}, args.InvokeCallback, true, args.Validate);
			work.workType = args.heavy ? WorkType.HEAVY : WorkType.MOB;
			work.debugName = "PathFinderCalculateAndConstructPath";

			AsyncWorkManager.AddWork(work);
		}

		/// <summary>
		/// CalculateAndConstructPath on the caller's thread; returns the args with resultPath set.
		/// </summary>
		public PathArgs<T> CalculateAndConstructPathSync(PathArgs<T> args) {
			CalculateAndConstructPathAsync(args);
			return args;
		}

		private void CalculateAndConstructPathAsync(PathArgs<T> args) {
			CalculateTask(args);
			args.resultPath = ConstructPath(args);
		}

		public IPath<T> ConstructPath(PathArgs<T> args) {
			if (args.currentPathNode == null)
				return null;

			PathNode<T> current = args.currentPathNode;
			// When cachedNodes is set, that list is cleared and reused instead of allocating one,
			// and the returned Path keeps that same list.
			var result = args.cachedNodes ?? new List<T>();
			result.Clear();

			result.Add(current.WorldNode);

			T lastValidNode = current.WorldNode;
			// The list is built goal-first by inserting at the front. With smoothing, a node is
			// kept only where CheckSmooth from the last kept node to the next parent fails, and
			// the start is always added. For start A, B, C, goal D where only D to B fails: D to C
			// passes, D to B fails so C is kept, then C to A passes and A is the start, giving A,
			// C, D.
			while (current.Parent != null) {
				T curWorldNode = current.WorldNode;
				current = current.Parent;

				if (!smoothPath) {
					result.Insert(0, current.WorldNode);
					continue;
				}

				if (!surroundProvider_.CheckSmooth(lastValidNode, current.WorldNode)) {
					if (!lastValidNode.Equals(curWorldNode)) {
						result.Insert(0, curWorldNode);
						lastValidNode = curWorldNode;
						if (current.Parent == null) {
							result.Insert(0, current.WorldNode);
						}
					} else {
						result.Insert(0, current.WorldNode);
						lastValidNode = current.WorldNode;
					}
				} else {
					if (current.Parent == null) {
						result.Insert(0, current.WorldNode);
					}
				}
			}

			// Length is the accumulated Distance of the full unsmoothed chain, not a measure of
			// the kept nodes.
			return new Path<T>(result, args.currentPathNode.Distance);
		}

		private readonly Action<T> surroundIterator_;

		private void IterateSurround(T surroundNode) {
			IAlgorithm<T> algorithm = currentArgs_.algorithm;

			PathNode<T> pathNode;
			// World nodes are identified by hash code, so nodes with equal hash codes share one
			// search entry.
			if (!currentArgs_.pathNodes.TryGetValue(surroundNode.GetHashCode(), out pathNode)) {
				pathNode = currentArgs_.pathNodesPool.Get().Init(surroundNode, currentArgs_.currentPathNode);
				currentArgs_.pathNodes[surroundNode.GetHashCode()] = pathNode;
			} else {
				// A node that failed IsValid is skipped for the rest of this search.
				if (pathNode.Status == PathNodeStatus.Invalid)
					return;
			}

			float newDist = currentArgs_.currentPathNode.Distance +
					algorithm.CalculateDistance(currentArgs_.currentPathNode.WorldNode, surroundNode);

			// None marks a first sighting, which is validated and opened. Open or Close nodes are
			// only updated when this route is shorter, and a closed node is then reopened.
			switch (pathNode.Status) {
				case PathNodeStatus.None:
					pathNode.Distance = newDist;

					// Distance is already set here, so IsValid sees the node's current route cost.
					if (algorithm.IsValid(pathNode)) {
						pathNode.Heuristic = algorithm.CalculateHeuristic(pathNode.WorldNode);
						algorithm.ProcessNode(pathNode);

						pathNode.Status = PathNodeStatus.Open;
						open_.Push(pathNode);
					} else {
						pathNode.Status = PathNodeStatus.Invalid;
					}
					break;
				default:
					if (newDist < pathNode.Distance) {
						pathNode.Distance = newDist;
						pathNode.Parent = currentArgs_.currentPathNode;
						// ProcessNode runs before the node is requeued, since Push and Update
						// order by Cost and this file never sets Cost itself.
						algorithm.ProcessNode(pathNode);

						if (pathNode.Status == PathNodeStatus.Close) {
							pathNode.Status = PathNodeStatus.Open;
							open_.Push(pathNode);
						} else {
							open_.Update(pathNode);
						}
					}
					break;
			}
		}
	}
}
