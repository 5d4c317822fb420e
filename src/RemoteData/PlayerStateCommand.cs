using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// What changed of the local player's state since it was last sent, as OptimalOnlineEntity
	/// writes it: p its place, r its facing, s the artikul in hand, a its action, immune.
	/// </summary>
	public class PlayerStateCommand : RemoteCommand
	{
		public PlayerStateCommand(AmfPtr state)
		{
			source = state;
			cmd = "player_state";
			silent = true;
		}

		public override AmfPtr Serialize()
		{
			WriteString("cmd", cmd);
			return source;
		}
	}
}
