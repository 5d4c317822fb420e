namespace RemoteDataModule
{
    /// <summary>
    /// The battle stats that IGameOnline's BattleStatsReceived hands on.
    /// </summary>
    public class BattleStatMessage : RemoteMessage
    {
    }
}
