namespace CreativeModeModule
{
	/// <summary>
	/// The block the player builds with in creative mode: the one put in hand.
	/// </summary>
	public class VoxelInventoryModel : SharedObject
	{
		public void SetCurrentArticul(int artikulId)
		{
			GetSharedObject<PlayerModule.MyPlayer.MyPlayerModel>().model.SelectedArtikul = artikulId;
		}
	}
}
