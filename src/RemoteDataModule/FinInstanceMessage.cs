namespace RemoteDataModule
{
    /// <summary>
    /// The "fin_instance" push at a match's end: the player's result (a PlayersRatingsModule.BattleResult
    /// value), place, and reward if any.
    /// </summary>
    public class FinInstanceMessage : RemoteMessage
    {
        public int result;
        public int place;
        public TopRewardMessage reward;

        public override void Deserialize()
        {
            result = GetInt("result", false);
            place = GetInt("place", true);
            reward = GetObject<TopRewardMessage>("reward", true);
        }
    }
}
