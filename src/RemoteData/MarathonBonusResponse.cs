namespace RemoteData
{
    /// <summary>
    /// The reply to IMarathonOnline's daily and weekly bonus takes.
    /// </summary>
    public class MarathonBonusResponse : RemoteMessage
    {
    }
}
