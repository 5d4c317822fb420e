namespace RemoteDataModule
{
    /// <summary>
    /// The "player_rating_sync" push: the match's player ratings and team scores.
    /// </summary>
    public class PlayerRatingSyncMessage : RemoteMessage
    {
        public PlayerRatingMessage[] players;
        public TeamRatingMessage[] teams;

        public override void Deserialize()
        {
            players = GetObjectArray<PlayerRatingMessage>("players", true);
            teams = GetObjectArray<TeamRatingMessage>("teams", true);
        }
    }
}
