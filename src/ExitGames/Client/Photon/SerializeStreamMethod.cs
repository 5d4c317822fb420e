namespace ExitGames.Client.Photon
{
	/// <summary>Used to serialize Custom Types into a StreamBuffer.</summary>
	/// <param name="outStream">MemoryStoream to write serialized data to.</param>
	/// <param name="customObject">Object that gets serialized.</param>
	/// <returns>Byte length of serialized object.</returns>
	public delegate short SerializeStreamMethod(StreamBuffer outStream, object customObject);
}
