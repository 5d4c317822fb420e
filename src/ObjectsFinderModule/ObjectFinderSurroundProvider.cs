/*
 * Supplies a node's neighbours by delegating to the provider each FinderObject carries, passing
 * the shared ObjectData arguments along.
 */
using System;
using PlayerModule.MyPlayer;
using Pathfinding.Core;

namespace ObjectsFinderModule
{
	public class ObjectFinderSurroundProvider : ISurroundProvider<FinderObject>
	{
		private FinderObjectArgs objectData_;
		public FinderObjectArgs ObjectData { get { return objectData_; } set { objectData_ = value; } }

		public void IterateSurround(FinderObject finderObject, Action<FinderObject> iterator)
		{
			var objectsPorvider = finderObject.ObjectsProvider;
			// Objects without a provider yield no neighbours.
			if (objectsPorvider != null) 
                objectsPorvider.IterateSurround(objectData_, finderObject, iterator);
        }

		public bool CheckSmooth(FinderObject cornerNode, FinderObject targetNode)
		{
			// Smoothing between nodes is never applied.
			return false;
		}
	}
}
