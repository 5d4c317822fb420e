namespace FacebookFriendsModule
{
    /// <summary>
    /// The outcome of a friends request: the friends, or hasError with none.
    /// </summary>
    public class GetFriendsResult
    {
        public bool hasError;
        public FacebookFriend[] friends;
    }
}
