namespace StatisticsModule
{
    /// <summary>
    /// Ids of the milestone events the analytics services report with their own parameters. 1 is
    /// the event a purchase reports.
    /// </summary>
    public static class StatisticsTimeline
    {
        public const int Registration = 1;
        public const int FirstBuy = 2;
        public const int LevelUp = 61;
        public const int FirstDeath = 63;
    }
}
