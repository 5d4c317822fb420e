namespace RemoteDataModule
{
    /// <summary>
    /// The reward of a match's result: money of a type, experience, and a chest's artikul if any.
    /// </summary>
    public class TopRewardMessage : RemoteMessage
    {
        public int money;
        public int moneyType;
        public int exp;
        public int? chestArtikulId;

        public override void Deserialize()
        {
            money = GetInt("money", true);
            moneyType = GetInt("money_type", true);
            exp = GetInt("exp", true);
            chestArtikulId = GetIntNullable("chest_artikul_id");
        }
    }
}
