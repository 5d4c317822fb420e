/*
 * Exposes a world Position, gated by HasPosition, plus a settable IsMyPlayer flag.
 */
using UnityEngine;

namespace CraftyVoxelEngine
{
	public interface IDynamicObstacle
	{
		bool IsMyPlayer { get; set; }
		bool HasPosition { get; }
		Vector3 Position { get; }
	} 
}
