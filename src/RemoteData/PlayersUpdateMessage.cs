namespace RemoteData
{
	/// <summary>
	/// The players_update push: the state of the mobs (and players) around the player.
	/// </summary>
	public class PlayersUpdateMessage : RemoteMessage
	{
		public MobMessage[] mobs = new MobMessage[0];
		public PvpPlayerMessage[] players = new PvpPlayerMessage[0];

		public override void Deserialize()
		{
			mobs = GetObjectArray<MobMessage>("mobs", true) ?? new MobMessage[0];
		}
	}
}
