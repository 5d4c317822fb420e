/*
 * Holds the key strings used to look up creative-mode settings; they stay null until Deserialize
 * runs, so it must be called before CreativeModeEntries reads them.
 */
namespace CreativeModeModule {
	public class CreativeModeContentKeys {

		public static string default_unlocked_voxels;
		public static string creativeModeEnabledLevel;
		public static string creative_mode;
		public static void Deserialize() {
			default_unlocked_voxels = "default_unlocked_voxels";
			creativeModeEnabledLevel = "creativeModeEnabledLevel";
			creative_mode = "creative_mode";
		}
	}
}
