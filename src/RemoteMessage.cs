using NativeAmf;

/// <summary>
/// A message to or from the game server: one AMF object read and written through AmfApi.
/// </summary>
public class RemoteMessage : AmfApi
{
	/// <summary>
	/// The AMF object under the name the RemoteDataModule messages use: the same field as source, so
	/// what one name writes the other reads.
	/// </summary>
	protected ref AmfPtr source_
	{
		get { return ref source; }
	}
}
