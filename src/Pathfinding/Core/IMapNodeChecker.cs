/*
 * Pathfinding hooks: a delegate that tests one PathNode, a checker interface taking such a test
 * and a completion Action, and a choice of heuristic.
 */
using System;

namespace Pathfinding.Core
{
    public delegate bool PathNodeCustomCheckerDelegate<T>(PathNode<T> pathNode) where T : IWorldNode;

    public interface IPathNodesCustomChecker<T> : ISharedObject where T : IWorldNode
    {
        void CheckCustomPathNodes(PathNodeCustomCheckerDelegate<T> doneChecker, Action callback);
    }

    public enum HeuristicMethod
    {
        None,
        Euclidian,
        Manhattan
    }
}
