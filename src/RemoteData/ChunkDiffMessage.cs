namespace RemoteData
{
	/// <summary>
	/// The changes of one voxel chunk in a map sync; no caller reads its values yet.
	/// </summary>
	public class ChunkDiffMessage : RemoteMessage
	{
	}
}
