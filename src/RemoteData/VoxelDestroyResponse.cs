namespace RemoteData
{
	/// <summary>
	/// The answer to a destroyed voxel; no caller reads its values yet.
	/// </summary>
	public class VoxelDestroyResponse : RemoteMessage
	{
	}
}
