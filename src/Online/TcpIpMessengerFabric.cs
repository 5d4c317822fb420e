namespace Online
{
	/// <summary>
	/// Makes the messengers of the socket transport.
	/// </summary>
	public class TcpIpMessengerFabric : IOnlineMessengerFabric
	{
		public ConnectionType Type
		{
			get { return ConnectionType.TcpIp; }
		}

		public IOnlineMessenger GetMessenger()
		{
			return new NetworkMessenger(new TcpIpNetwork());
		}
	}
}
