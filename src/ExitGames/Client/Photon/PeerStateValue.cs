namespace ExitGames.Client.Photon
{
	/// <summary>
	/// States a peer can be in.
	/// </summary>
	public enum PeerStateValue : byte
	{
		/// <summary>The peer is currently establishing a connection to the server.</summary>
		Connecting				= 1,
		/// <summary>The peer is connected.</summary>
		Connected				= 3,
		/// <summary>The peer is disconnecting. After disconnect, the state becomes Disconnected.</summary>
		Disconnecting			= 4,
		/// <summary>The peer is no longer connected to any server.</summary>
		Disconnected			= 0,
		/// <summary>
		/// Explicit values: Disconnected is 0 and so the default; 2 and 5 to 9 name no member.
		/// </summary>
		InitializingApplication = 10
	}
}
