namespace RemoteData
{
	/// <summary>
	/// The chunk changes of a map sync, as one packet.
	/// </summary>
	public class MapChunksMessage : RemoteMessage
	{
		public ChunkDiffMessage[] chunks;
	}
}
