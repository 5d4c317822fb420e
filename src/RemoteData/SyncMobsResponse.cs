namespace RemoteData
{
	/// <summary>
	/// The answer to sync_mobs: every mob the server has for the player's map.
	/// </summary>
	public class SyncMobsResponse : RemoteMessage
	{
		public MobMessage[] mobs;

		public override void Deserialize()
		{
			mobs = GetObjectArray<MobMessage>("mobs", true);
		}
	}
}
