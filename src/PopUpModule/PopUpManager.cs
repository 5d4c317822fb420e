namespace PopUpModule
{
	/// <summary>
	/// Pop-up messages to the player, shown as the top message for a few seconds.
	/// </summary>
	public class PopUpManager : SharedObject
	{
		private const float WarningTimeout = 3f;

		private TopMessageController topMessage_;

		public override void Init()
		{
			GetSharedObject(out topMessage_);
		}

		public void AddWarningMessage(string message)
		{
			topMessage_.ShowMessage(message, WarningTimeout);
		}

		public void AddMessage(string message)
		{
			topMessage_.ShowMessage(message, WarningTimeout);
		}
	}
}
