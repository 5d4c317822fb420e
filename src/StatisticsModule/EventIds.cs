namespace StatisticsModule
{
    /// <summary>
    /// Ids of events reported by the analytics services themselves.
    /// </summary>
    public static class EventIds
    {
        public const int approject = 1000;
    }
}
