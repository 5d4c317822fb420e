namespace ExitGames.Client.Photon
{
	/// <summary>Possible current state of a socket.</summary>
	public enum PhotonSocketState : int
	{
		/// <summary>
		/// Disconnected is 0, so a new field starts out Disconnected.
		/// </summary>
		Disconnected,
		Connecting,
		Connected,
		Disconnecting
	}
}
