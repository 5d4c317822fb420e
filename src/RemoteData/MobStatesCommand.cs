using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// The states of the mobs this client owns, sent in one command each network tick.
	/// </summary>
	public class MobStatesCommand : RemoteCommand
	{
		private readonly MobStateDataMessage[] mobs_;

		public MobStatesCommand(MobStateDataMessage[] mobs)
		{
			mobs_ = mobs;
			cmd = "mob_states";
			silent = true;
		}

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteObjectArray("mobs", mobs_);
			WriteString("cmd", cmd);
			return source;
		}
	}
}
