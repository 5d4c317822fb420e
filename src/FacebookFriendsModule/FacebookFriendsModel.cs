using System;
using RemoteDataModule;

namespace FacebookFriendsModule
{
    /// <summary>
    /// The player's Facebook friends by Facebook id, the gift counters and the gifts received.
    /// LimitReached once fbGiftLimit gifts were sent in the current gift period.
    /// </summary>
    public class FacebookFriendsModel : SharedObject
    {
        public event Action FriendsInited;

        public event Action CountersUpdated;

        public DicList<string, FacebookFriend> Friends { get; private set; }

        public FbGiftCountersMessage Counters { get; private set; }

        public DicList<int, FacebookGift> Gifts { get; } = new DicList<int, FacebookGift>();

        public bool LimitReached
        {
            get { return Counters != null && Counters.limitCount >= FacebookFriendsContentMap.FacebookFriendsSettings.fbGiftLimit; }
        }

        public void SetFriends(FacebookFriend[] friends)
        {
            Friends = new DicList<string, FacebookFriend>();
            foreach (var friend in friends)
            {
                Friends[friend.id] = friend;
            }
            FriendsInited.SafeInvoke();
        }

        public void SetCounters(FbGiftCountersMessage counters)
        {
            if (counters != null)
            {
                Counters = counters;
                CountersUpdated.SafeInvoke();
            }
        }
    }
}
