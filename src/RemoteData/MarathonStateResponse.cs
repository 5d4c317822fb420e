namespace RemoteData
{
    /// <summary>
    /// The reply to IMarathonOnline's SendGetMarathonState.
    /// </summary>
    public class MarathonStateResponse : RemoteMessage
    {
    }
}
