namespace ExitGames.Client.Photon
{
	/// <summary>
	/// Summarizes the cause for a disconnect.
	/// </summary>
	public enum PhotonDisconnectCause : int
	{
		/// <summary>
		/// Implicit values from 0, so reordering changes the numbers; the default is
		/// SecurityExceptionOnConnect.
		/// </summary>
		SecurityExceptionOnConnect,
		ExceptionOnConnect,
		Exception,
		ReadException,
		WriteException,
	
	}
}
