using System;
using System.Linq;
using GameNotificationsModule;
using RemoteDataModule;
using SolleTo.Infrastructure;

namespace FacebookFriendsModule
{
    /// <summary>
    /// The hub of the Facebook friends and gifts: signs in and loads the friends through the SDK
    /// bridge, sends gifts as app requests, and takes the server's answers (friends' game accounts,
    /// gift counters, received gifts from the sync and the pushes) into the model. The count of
    /// received gifts is the social badge (notification 11).
    /// </summary>
    public class FacebookController : SharedObject
    {
        public const int GIFTS_NOTIFICATION = 11;

        private FacebookFriendsModel model_;
        private FacebookServiceBridge bridge_;
        private GameNotificationsManager notifications_;
        private TimeManager timeManager_;
        private FacebookFriendsSyncModel syncModel_;

        /// <summary>
        /// A gift the SDK has sent; the server is told next.
        /// </summary>
        public event Action<FacebookFriend> GiftSentToFb;

        /// <summary>
        /// Gifts to take from one friend (or all, for 0).
        /// </summary>
        public event Action<int, FacebookGift[]> TakeGifts;

        public override void Init()
        {
            GetSharedObject(out model_);
            GetSharedObject(out bridge_);
            GetSharedObject(out notifications_);
            GetSharedObject(out timeManager_);
            SyncModelsManager.Get(out syncModel_);
            syncModel_.Synchronized += HandleSynchronized;
        }

        public override void Dispose()
        {
            if (syncModel_ != null)
            {
                syncModel_.Synchronized -= HandleSynchronized;
            }
        }

        /// <summary>
        /// Signs in; on success the friends are loaded.
        /// </summary>
        public void Login(Action<bool> callback)
        {
            bridge_.Login(success =>
            {
                if (success)
                {
                    bridge_.StartGetFriends(null);
                }
                callback.SafeInvoke(success);
            });
        }

        public void InitFriends(FacebookFriend[] friends)
        {
            model_.SetFriends(friends);
            UpdatePositions();
        }

        /// <summary>
        /// The friends with game accounts, as the server knows them (none before the sign-in); the places
        /// follow the levels.
        /// </summary>
        public void UpdateFriends(FacebookPlayerMessage[] players)
        {
            if (model_.Friends == null)
            {
                return;
            }
            FacebookFriend friend;
            foreach (var player in players)
            {
                if (model_.Friends.TryGetValue(player.facebookId, out friend))
                {
                    friend.Update(player);
                }
            }
            UpdatePositions();
        }

        public void SendGift(FacebookFriend friend)
        {
            if (model_.LimitReached || !friend.CanSendGift)
            {
                return;
            }
            bridge_.SendGift(Localisations.Get(LangMap.uiTakeGiftMessageFb), friend, (sent, to) =>
            {
                if (sent)
                {
                    GiftSentToFb.SafeInvoke(to);
                }
            });
        }

        public void GiftSent(FbGiftCountersMessage counters, FacebookFriend friend)
        {
            friend.lastGiftTime = timeManager_.CurrentTimestamp;
            model_.SetCounters(counters);
            friend.InvokeUpdated();
        }

        /// <summary>
        /// Keeps the gift (one a friend); notify puts the count on the badge at once.
        /// </summary>
        public void AddGift(FbReceivedGiftMessage message, bool notify)
        {
            model_.Gifts[message.fromUserId] = new FacebookGift(message);
            if (notify)
            {
                notifications_.Get(GIFTS_NOTIFICATION).Value = model_.Gifts.Count;
            }
        }

        /// <summary>
        /// Takes every received gift.
        /// </summary>
        public void TakeAllGifts()
        {
            if (model_.Gifts.Count > 0)
            {
                TakeGifts.SafeInvoke(0, model_.Gifts.ValuesList.ToArray());
            }
        }

        public void GiftsTaken(FacebookGift[] gifts)
        {
            foreach (var gift in gifts)
            {
                model_.Gifts.Remove(gift.fromUserId);
            }
            notifications_.Get(GIFTS_NOTIFICATION).Value = model_.Gifts.Count;
        }

        private void HandleSynchronized()
        {
            model_.SetCounters(syncModel_.FbGiftCounters);
            foreach (var gift in syncModel_.FbReceivedGifts.Values)
            {
                AddGift(gift, false);
            }
            notifications_.Get(GIFTS_NOTIFICATION).Value = model_.Gifts.Count;
        }

        /// <summary>
        /// Places 1, 2, 3 ... by level, highest first; equal levels keep the list's order.
        /// </summary>
        private void UpdatePositions()
        {
            var place = 1;
            foreach (var friend in model_.Friends.ValuesList.OrderByDescending(friend => friend.level).ToList())
            {
                friend.position = place++;
                friend.InvokeUpdated();
            }
        }
    }
}
