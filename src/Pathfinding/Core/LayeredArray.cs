/*
 * Stores items on an X by Z grid where one column can hold several items, told apart by their Y.
 * It uses a list of equal-size 2D layers and adds a new layer when a column has filled every
 * existing one. The getter scans a column from the lowest layer and stops at the first empty slot,
 * so each column's items have to stay packed in its lowest layers. The setter fills the first
 * empty slot and Remove refills a hole from the column's top, which keeps that packing. Count
 * tracks stored items across all layers.
 */
using System.Collections.Generic;

namespace Pathfinding.Core {
	public class LayeredArray<T> where T : IIntVector3 {
		private readonly List<T[,]> layers_ = new List<T[,]>();

		private readonly int sizeX_;
		private readonly int sizeZ_;

		private int count_;

		public LayeredArray(int sizeX, int sizeZ) {
			sizeX_ = sizeX;
			sizeZ_ = sizeZ;
		}

		public int Count {
			get { return count_; }
		}

		public T this[int x, int y, int z] {
			get {
				for (int i = 0; i < layers_.Count; ++i) {
					var layer = layers_[i];
					var elem = layer[x, z];
					if (elem == null)
						break;

					if (elem.Y == y)
						return elem;
				}

				return default(T);
			}
			set {
				// Any item already stored at this Y is removed first, so assigning replaces the
				// item at (x, y, z) and assigning null only deletes it.
				Remove(x, y, z);

				if (value == null)
					return;

				++count_;
				int i = 0;
				for (; i < layers_.Count; ++i) {
					var layer = layers_[i];
					var elem = layer[x, z];
					if (elem == null) {
						layer[x, z] = value;
						break;
					}
				}

				if (i == layers_.Count) {
					var layer = new T[sizeX_, sizeZ_];
					layers_.Add(layer);
					layer[x, z] = value;
				}
			}
		}

		public void Remove(int x, int y, int z) {
			for (int i = 0; i < layers_.Count; ++i) {
				var layer = layers_[i];
				var elem = layer[x, z];

				if (elem == null)
					continue;

				if (elem.Y == y) {
					--count_;
					// The column's topmost item fills the emptied slot, so the column's items
					// stay in the lowest layers for the getter's early break.
					int last = i;
					while (last + 1 < layers_.Count && layers_[last + 1][x, z] != null)
						++last;
					layer[x, z] = layers_[last][x, z];
					layers_[last][x, z] = default(T);
					break;
				}
			}
		}

		/// <summary>
		/// Clear drops the layers themselves, while ClearLayers keeps them allocated and only
		/// zeroes their slots for reuse.
		/// </summary>
		public void Clear() {
			count_ = 0;
			layers_.Clear();
		}

		public void ClearLayers() {
			count_ = 0;
			for (int i = 0; i < layers_.Count; ++i) {
				var layer = layers_[i];
				System.Array.Clear(layer, 0, layer.Length);
			}
		}
	}
}
