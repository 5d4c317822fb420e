namespace Authorization
{
    /// <summary>
    /// The signed-in account: the minutes played before this session and when it was registered
    /// (server timestamp). Both stay 0 until the sign-in sets them.
    /// </summary>
    public class AuthorizationModel : SharedObject
    {
        public int minutesOnline;
        public int registrationTimestamp;
    }
}
