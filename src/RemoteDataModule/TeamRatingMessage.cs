namespace RemoteDataModule
{
    /// <summary>
    /// One side's score in a "player_rating_sync": kills and leavers.
    /// </summary>
    public class TeamRatingMessage : RemoteMessage
    {
        public int side;
        public int kills;
        public int leavers;

        public override void Deserialize()
        {
            side = GetInt("side", false);
            kills = GetInt("kills", true);
            leavers = GetInt("leavers", true);
        }
    }
}
