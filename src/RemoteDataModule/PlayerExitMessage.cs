namespace RemoteDataModule
{
    /// <summary>
    /// Another player left the location.
    /// </summary>
    public class PlayerExitMessage : RemoteMessage
    {
        public string persId;

        public override void Deserialize()
        {
            persId = GetString("pers_id", false);
        }
    }
}
