using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// Asks whether the server is in maintenance.
	/// </summary>
	public class MaintenanceCommand : RemoteCommand
	{
		public MaintenanceCommand()
		{
			cmd = "maintenance";
		}

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteString("cmd", cmd);
			return source;
		}

		public override string ToString()
		{
			return "MaintenanceCommand";
		}
	}
}
