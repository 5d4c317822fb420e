/*
 * Holds the setting keys that MobsGridEntries reads by. Each key stays null until Deserialize
 * assigns it, so Deserialize has to run before any lookup.
 */
namespace MobsGridModule {
	public class MobsGridContentKeys {
		public static string cellSize;
        public static string minMobsLevel;
        public static string maxMobsLevel;
        public static string mobs_grid;

		public static void Deserialize() {
			cellSize = "cellSize";
			minMobsLevel = "minMobsLevel";
			maxMobsLevel = "maxMobsLevel";
			mobs_grid = "mobs_grid";
		}
	}
}
