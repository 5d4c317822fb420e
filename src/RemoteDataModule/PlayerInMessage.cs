using RemoteData;

namespace RemoteDataModule
{
    /// <summary>
    /// Another player came into the location: who (with its level and skin), where, health and armour, and
    /// what it holds.
    /// </summary>
    public class PlayerInMessage : RemoteMessage
    {
        public string persId;
        public string nickname;
        public int level;
        public VectorMessage position;
        public int health;
        public int armor;
        public int selectedArtikul;
        public int skinId;

        public override void Deserialize()
        {
            persId = GetString("pers_id", false);
            nickname = GetString("nickname", true);
            level = GetInt("level", true);
            position = GetObject<VectorMessage>("position", true);
            health = GetInt("health", true);
            armor = GetInt("armor", true);
            selectedArtikul = GetInt("selected_artikul", true);
            skinId = GetInt("skin_id", true);
        }
    }
}
