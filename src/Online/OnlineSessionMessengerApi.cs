namespace Online
{
	/// <summary>
	/// An online API whose handlers can be dropped by command, as what they serve ends.
	/// </summary>
	public class OnlineSessionMessengerApi : OnlineMessengerApi
	{
		public void RemoveCommandHandler(string command)
		{
			RemoveHandlers(command);
		}
	}
}
