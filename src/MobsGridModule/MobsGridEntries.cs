/*
 * Reads the grid cell size and the mob level bounds from content by key. Each read passes the same
 * value as its field initializer (16, 1, 16) as the fallback.
 */
using SolleTo.Content;

namespace MobsGridModule {
	public class MobsGridEntries : ContentItem {
		public float cellSize = 16.0f;
		public int minMobsLevel = 1;
		public int maxMobsLevel = 16;

		public override void Deserialize() {
			cellSize = TryGetFloat(MobsGridContentKeys.cellSize, 16.0f);
			minMobsLevel = TryGetInt(MobsGridContentKeys.minMobsLevel, 1);
			maxMobsLevel = TryGetInt(MobsGridContentKeys.maxMobsLevel, 16);

			base.Deserialize();
		}
	}
}
