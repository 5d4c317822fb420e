/*
 * Path finder with two entry points, Calculate and CalculateAndConstructPath, both taking
 * PathArgs<T>. The callback and validator delegates receive the same args type, and the validator
 * returns a bool.
 */
namespace Pathfinding.Core
{
	public delegate void PathArgsCallback<T>(PathArgs<T> args) where T : IWorldNode;
	public delegate bool PathArgsValidator<T>(PathArgs<T> args) where T : IWorldNode;

	public interface IPathFinder<T> where T : IWorldNode
	{
		void Calculate(PathArgs<T> args);
		void CalculateAndConstructPath(PathArgs<T> args);
	}
}
