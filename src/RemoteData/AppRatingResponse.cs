namespace RemoteData
{
    /// <summary>
    /// The reply to IRateGameOnline's SendRate.
    /// </summary>
    public class AppRatingResponse : RemoteMessage
    {
    }
}
