using NativeAmf;

namespace RemoteDataModule
{
	/// <summary>
	/// Asks the server for the player's whole state; the reply's "player" node fills the SyncModels.
	/// </summary>
	public class SyncCommand : RemoteCommand
	{
		public string reason;

		public SyncCommand(string reason)
		{
			this.reason = reason;
			cmd = "sync";
		}

		public override AmfPtr Serialize()
		{
			source_ = AmfPlugin.CreateNew();
			WriteString("reason", reason);
			WriteString("cmd", cmd);
			return source_;
		}

		public override string ToString()
		{
			return $"SyncCommand: reason: {reason};";
		}
	}
}
