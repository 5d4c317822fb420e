/*
 * Typed creative-mode settings read through the keys in CreativeModeContentKeys, keeping "1" and
 * level 4 as fallbacks when content has no value.
 */
using SolleTo.Content;

namespace CreativeModeModule {
	public class CreativeModeEntries : ContentItem {
		public string default_unlocked_voxels = "1";
		public int creativeModeEnabledLevel = 4;

		public override void Deserialize() {
			default_unlocked_voxels = TryGetString(CreativeModeContentKeys.default_unlocked_voxels, "1");
			creativeModeEnabledLevel = TryGetInt(CreativeModeContentKeys.creativeModeEnabledLevel, 4);
			base.Deserialize();
		}
	}
}
