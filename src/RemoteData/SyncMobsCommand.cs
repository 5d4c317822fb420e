using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// Asks the server for every mob of the current map; only the command name is sent.
	/// </summary>
	public class SyncMobsCommand : RemoteCommand
	{
		public SyncMobsCommand()
		{
			cmd = "sync_mobs";
		}

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteString("cmd", cmd);
			return source;
		}
	}
}
