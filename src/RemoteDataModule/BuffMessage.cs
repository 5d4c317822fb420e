namespace RemoteDataModule
{
    /// <summary>
    /// The "buff" push: a buff, by its id, put on the local player (active 1) or taken off (0).
    /// </summary>
    public class BuffMessage : RemoteMessage
    {
        public int buffId;
        public bool active;

        public override void Deserialize()
        {
            buffId = GetInt("buff_id", false);
            active = GetInt("active", false) != 0;
        }
    }
}
