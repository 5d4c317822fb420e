namespace ExitGames.Client.Photon
{
	/// <summary>Delegate for support Custom Type serialization. Used per type registered with RegisterType.</summary>
	/// <param name="customObject">Object that gets serialized as Byte[].</param>
	/// <returns>Byte Array representing the Type instance. Can be empty but not null.</returns>
	public delegate byte[] SerializeMethod(object customObject);
}
