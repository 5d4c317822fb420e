namespace CreativeModeModule
{
	/// <summary>
	/// Creative mode, building with the unlocked voxels, opens at the level the content sets; the
	/// module's prefabs are loaded with it.
	/// </summary>
	public class CreativeModeController : SharedObject
	{
		private PlayerModule.MyPlayer.MyPlayerModel myPlayerModel_;

		public bool IsCreativeModeEnabled
		{
			get { return myPlayerModel_.model.experience.Level >= CreativeModeContentMap.CreativeMode.creativeModeEnabledLevel; }
		}

		public override void Init()
		{
			GetSharedObject(out myPlayerModel_);
		}

		public override void OnDataLoaded()
		{
			GetSharedObject<NguiTools.PrefabsManagerNGUI>().Load(PrefabHolders.CreativeModePrefabsHolder);
		}
	}
}
