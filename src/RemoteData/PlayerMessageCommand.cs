using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// The player's chat line to the server; the reply confirms it.
	/// </summary>
	public class PlayerMessageCommand : RemoteCommand
	{
		public string message;

		public PlayerMessageCommand(string message)
		{
			this.message = message;
			cmd = "player_message";
		}

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteString("message", message);
			WriteString("cmd", cmd);
			return source;
		}

		public override string ToString()
		{
			return string.Format("PlayerMessageCommand: message: {0};", message);
		}
	}
}
