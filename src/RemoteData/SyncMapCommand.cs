using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// Asks the server for the chunk changes of the current map; only the command name is sent.
	/// </summary>
	public class SyncMapCommand : RemoteCommand
	{
		public SyncMapCommand()
		{
			cmd = "sync_map";
		}

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteString("cmd", cmd);
			return source;
		}
	}
}
