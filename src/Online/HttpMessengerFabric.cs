namespace Online
{
	/// <summary>
	/// Makes the messengers of the HTTP transport.
	/// </summary>
	public class HttpMessengerFabric : IOnlineMessengerFabric
	{
		public ConnectionType Type
		{
			get { return ConnectionType.Http; }
		}

		public IOnlineMessenger GetMessenger()
		{
			return new NetworkMessenger(new HttpNetwork());
		}
	}
}
