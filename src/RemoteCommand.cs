/// <summary>
/// A message the client sends: its arguments, and the command name that Serialize writes under "cmd".
/// </summary>
public class RemoteCommand : RemoteMessage
{
	public string cmd;
}
