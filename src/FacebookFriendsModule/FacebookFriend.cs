using System;
using RemoteDataModule;
using SolleTo.Infrastructure;

namespace FacebookFriendsModule
{
    /// <summary>
    /// A Facebook friend: what the SDK tells (id, name, picture, whether the game is installed) and,
    /// once the server knows the friend's game account, its user id, player name, level and the
    /// time of the last gift sent to it. position is the friend's place in the list by level.
    /// </summary>
    public class FacebookFriend
    {
        public string id;
        public string facebookName;
        public bool appInstalled;
        public string pictureUrl;

        public int userId;
        public string playerName;
        public int level;
        public int lastGiftTime;
        public int position;

        public event Action Updated;

        /// <summary>
        /// The player name once the server has sent it, the Facebook name before.
        /// </summary>
        public string CurrentName
        {
            get { return string.IsNullOrEmpty(playerName) ? facebookName : playerName; }
        }

        /// <summary>
        /// Only a friend with a game account can get a gift, one a gift period
        /// (fbGiftLimitTime seconds after the last).
        /// </summary>
        public bool CanSendGift
        {
            get
            {
                return userId > 0 && lastGiftTime + FacebookFriendsContentMap.FacebookFriendsSettings.fbGiftLimitTime
                    <= Shared.Get<TimeManager>().CurrentTimestamp;
            }
        }

        public void Update(FacebookPlayerMessage message)
        {
            userId = message.userId;
            playerName = message.playerName;
            level = message.level;
            lastGiftTime = message.lastGiftTime;
        }

        public void InvokeUpdated()
        {
            Updated.SafeInvoke();
        }
    }
}
