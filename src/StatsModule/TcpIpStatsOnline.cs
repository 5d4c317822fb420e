namespace StatsModule
{
    /// <summary>
    /// The socket side of the stats in a socket location; the code names no stats message it
    /// sends or reads, so it holds nothing more.
    /// </summary>
    public class TcpIpStatsOnline : SharedObject
    {
    }
}
