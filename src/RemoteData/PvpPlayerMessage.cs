namespace RemoteData
{
	/// <summary>
	/// A player in a players_update, by persId; the offline mobs send none.
	/// </summary>
	public class PvpPlayerMessage : RemoteMessage
	{
		public string persId;

		public override void Deserialize()
		{
			persId = GetString("pers_id");
		}
	}
}
