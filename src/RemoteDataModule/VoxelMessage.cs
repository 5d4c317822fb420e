namespace RemoteDataModule
{
	/// <summary>
	/// The voxel push of the combat messages; no caller reads its values yet.
	/// </summary>
	public class VoxelMessage : RemoteMessage
	{
	}
}
