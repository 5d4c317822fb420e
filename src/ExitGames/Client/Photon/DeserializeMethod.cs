namespace ExitGames.Client.Photon
{
	/// <summary>Delegate for support Custom Type deserialization. Used per type registered with RegisterType.</summary>
	/// <param name="serializedCustomObject">Byte Array from which the Type can be loaded.</param>
	/// <returns>The Custom Type that got deserialized. Null or a valid object.</returns>
	public delegate object DeserializeMethod(byte[] serializedCustomObject);
}
