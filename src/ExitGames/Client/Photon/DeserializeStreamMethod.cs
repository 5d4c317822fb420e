namespace ExitGames.Client.Photon
{
	/// <summary>Used to deserialize Custom Types. The read pointer of the StreamBuffer is positionied to the Cust Type. You have to read exactly length number of bytes from the stream.</summary>
	/// <param name="inStream">MemoryStream to use</param>
	/// <param name="length">Byte length of object in Stream</param>
	/// <returns>The Custom Type that got deserialized. Null or a valid object.</returns>
	public delegate object DeserializeStreamMethod(StreamBuffer inStream, short length);
}
