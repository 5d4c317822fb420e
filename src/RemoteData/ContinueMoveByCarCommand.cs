using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// Goes on with the current trip by car.
	/// </summary>
	public class ContinueMoveByCarCommand : RemoteCommand
	{
		public ContinueMoveByCarCommand()
		{
			cmd = "continue_move_by_car";
		}

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteString("cmd", cmd);
			return source;
		}
	}
}
