/*
 * Loads the mobs-grid settings into the static MobsGrid, assigning the lookup keys first so the
 * entry's reads have them.
 */
using SolleTo.Content;

namespace MobsGridModule {
	public class MobsGridContentMap : ContentMapBase {
		public static MobsGridEntries MobsGrid;

		public override void Deserialize() {
			MobsGridContentKeys.Deserialize();
			MobsGrid = FillSettings<MobsGridEntries>("settings");

			base.Deserialize();
		}
	}
}
