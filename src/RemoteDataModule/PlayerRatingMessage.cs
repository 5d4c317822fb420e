namespace RemoteDataModule
{
    /// <summary>
    /// One player's rating in a "player_rating_sync": points, kills and side.
    /// </summary>
    public class PlayerRatingMessage : RemoteMessage
    {
        public string persId;
        public int points;
        public int kills;
        public int side;

        public override void Deserialize()
        {
            persId = GetString("pers_id", false);
            points = GetInt("points", true);
            kills = GetInt("kills", true);
            side = GetInt("side", true);
        }
    }
}
