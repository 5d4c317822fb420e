namespace Online
{
	/// <summary>
	/// Where a messenger connects: the game server's host and the port of the messenger's transport.
	/// </summary>
	public class MessengerSettings
	{
		public string host;
		public int port;
	}
}
