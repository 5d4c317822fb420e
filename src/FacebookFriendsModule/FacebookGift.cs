using RemoteDataModule;

namespace FacebookFriendsModule
{
    /// <summary>
    /// A gift a friend sent the player, kept until it is taken.
    /// </summary>
    public class FacebookGift
    {
        public int fromUserId;
        public string name;
        public int level;

        public FacebookGift(FbReceivedGiftMessage message)
        {
            fromUserId = message.fromUserId;
            name = message.name;
            level = message.level;
        }
    }
}
