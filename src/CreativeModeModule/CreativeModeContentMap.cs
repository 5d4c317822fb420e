/*
 * Loads creative-mode settings from the "settings" content node into a static entry, filling the
 * key strings first so the lookups can find them.
 */
using SolleTo.Content;

namespace CreativeModeModule {
	public class CreativeModeContentMap : ContentMapBase {
		public static CreativeModeEntries CreativeMode;

		public override void Deserialize() {
			CreativeModeContentKeys.Deserialize();
			CreativeMode = FillSettings<CreativeModeEntries>("settings");
			base.Deserialize();
		}
	}
}
