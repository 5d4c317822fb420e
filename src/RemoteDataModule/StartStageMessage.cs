namespace RemoteDataModule
{
    /// <summary>
    /// The "start_stage" push: the seconds the match's stage has left, and from how many on its
    /// time is critical.
    /// </summary>
    public class StartStageMessage : RemoteMessage
    {
        public int secondsLeft;
        public int criticalSeconds;

        public override void Deserialize()
        {
            secondsLeft = GetInt("seconds_left", false);
            criticalSeconds = GetInt("critical_seconds", true);
        }
    }
}
