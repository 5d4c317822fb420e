namespace Online
{
	/// <summary>
	/// An online API that outlives a change of transport: it always uses the connection's current
	/// messenger, and its handlers move to each new one.
	/// </summary>
	public class SwitchableOnlineMessengerApi : OnlineMessengerApi
	{
		private OnlineConnection connection_;

		protected override IOnlineMessenger Messenger
		{
			get
			{
				if (connection_ == null)
				{
					connection_ = GetSharedObject<OnlineConnection>();
					connection_.MessengerChanged += AddHandlers;
				}
				return connection_.Messenger;
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			if (connection_ != null)
			{
				connection_.MessengerChanged -= AddHandlers;
			}
		}
	}
}
