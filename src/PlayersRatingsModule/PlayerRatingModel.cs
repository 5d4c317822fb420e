using PlayerModule;
using RemoteDataModule;

namespace PlayersRatingsModule
{
    /// <summary>
    /// One player's standing in the match: points, kills, place, and the reward the result gives.
    /// </summary>
    public class PlayerRatingModel
    {
        public PlayerModel player;
        public int points;
        public int kills;
        public int place;
        public TopRewardMessage reward;
    }
}
