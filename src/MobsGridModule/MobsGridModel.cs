/*
 * Maps world positions onto a square grid whose cell size is copied from content. cellSize stays 0
 * until OnDataLoaded runs, so it must run before either mapping method.
 */
using SolleTo;
using UnityEngine;

namespace MobsGridModule {
	public class MobsGridModel : SharedObject {
		public int cellSize;

		public override void OnDataLoaded() {
			// The float setting is truncated, so 16.7 becomes 16.
			cellSize = (int) MobsGridContentMap.MobsGrid.cellSize;
		}

		public Vector3 ToGridCell(Vector3 position) {
			position.x = (int) position.x / cellSize;
			position.y = 0f;
			position.z = (int) position.z / cellSize;

			return position;
		}

		public int CellIndex(Vector3 position) {
			int x = (int) position.x / cellSize;
			int z = (int) position.z / cellSize;

			// With cellSize 16, position (40, 0, 20) gives x 2, z 1 and index 2 + 1 * 16 = 18,
			// using cellSize as the row stride.
			return x + z * cellSize;
		}
	}
}
