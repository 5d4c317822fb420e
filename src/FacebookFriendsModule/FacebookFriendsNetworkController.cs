/*
 * Connects the friends feature across the local Facebook controller, the friends model and the
 * game server. Init fetches the shared objects and subscribes handlers. Controller events, such as
 * a gift sent through Facebook or gifts to take, become server commands through
 * FacebookFriendsOnline. Server responses and pushes come back as controller calls (UpdateFriends,
 * AddGift, GiftSent, GiftsTaken), or go straight to the model's SetCounters. When the model
 * reports its friends are ready, the server is asked about those Facebook ids. Dispose removes
 * each handler that Init added.
 */
using Online;
using RemoteDataModule;
using StatsModule;
using System.Collections.Generic;

namespace FacebookFriendsModule
{
    public class FacebookFriendsNetworkController : SharedObject
    {
        private FacebookFriendsOnline facebookFriendsOnline_;
        private FacebookFriendsModel facebookFriendsModel_;
        private FacebookController facebookController_;
        private PlayerDataOnline playerDataOnline_;
        private FacebookFriendsListener facebookFriendsListener_;

        /// <summary>
        /// The four shared objects must be fetched before any subscription, because every handler
        /// below dereferences these fields.
        /// </summary>
        public override void Init()
        {
            GetSharedObject(out facebookFriendsOnline_);
            GetSharedObject(out facebookFriendsModel_);
            GetSharedObject(out facebookController_);
            GetSharedObject(out playerDataOnline_);

            facebookFriendsOnline_.GetFriendsResponseReceived += HandleGetFriendsResponse;
            facebookFriendsOnline_.SendGiftResponseReceived += HandleSendGiftResponse;
            facebookFriendsOnline_.TakeGiftsResponseReceived += HandleTakeGiftsResponse;

            facebookController_.GiftSentToFb += HandleGiftSent;
            facebookController_.TakeGifts += HandleTakeGifts;

            facebookFriendsModel_.FriendsInited += HandleFriendsInited;

            // получили данные по игроку
            playerDataOnline_.PlayerDataReceived += HandlePlayerDataReceived;

            // The server's pushes: a friend's game account, the gift counters, a received gift.
            GetSharedObject(out facebookFriendsListener_);
            facebookFriendsListener_.FacebookPlayerMessageReceived += HandleFacebookPlayer;
            // Pushed counters skip this class and go straight to the model's SetCounters, so no
            // handler here sees them.
            facebookFriendsListener_.FbGiftCountersMessageReceived += facebookFriendsModel_.SetCounters;
            facebookFriendsListener_.FbReceivedGiftMessageReceived += HandleReceivedGift;
        }

        /// <summary>
        /// Wraps the single pushed player in a one-element array, so it goes through the same
        /// UpdateFriends path as a batch reply.
        /// </summary>
        private void HandleFacebookPlayer(FacebookPlayerMessage player)
        {
            facebookController_.UpdateFriends(new[] { player });
        }

        /// <summary>
        /// A pushed gift and a gift found in player data both reach AddGift with the same true
        /// flag, so the controller receives them in the same way.
        /// </summary>
        private void HandleReceivedGift(FbReceivedGiftMessage gift)
        {
            facebookController_.AddGift(gift, true);
        }

        private void HandlePlayerDataReceived(PlayerDataMessage data)
        {
            // Player data may carry no received gift, and only a non-null gift is passed on.
            if (data.fbReceivedGift != null)
            {
                facebookController_.AddGift(data.fbReceivedGift, true);
            }
        }

        private void HandleGiftSent(FacebookFriend facebookFriend)
        {
            // Only a positive user id reaches the server. For example, userId 0 only logs the
            // warning, and no command is sent.
            if (facebookFriend.userId > 0)
            {
                facebookFriendsOnline_.SendSendGift(facebookFriend);
            }
            else
            {
                Log.Warning("Trying to send gift with user id 0");
            }
        }

        private void HandleSendGiftResponse(FbGiftCountersMessage counters, FacebookFriend friend)
        {
            facebookController_.GiftSent(counters, friend);
        }
       
        /// <summary>
        /// Forwarded unchanged; FacebookFriendsOnline drops a fromUserId of 0 or below from the
        /// command.
        /// </summary>
        private void HandleTakeGifts(int fromUserId, FacebookGift[] gifts)
        {
            facebookFriendsOnline_.SendTakeGifts(fromUserId, gifts);
        }
        
        private void HandleTakeGiftsResponse(FacebookGift[] gifts)
        {
            facebookController_.GiftsTaken(gifts);
        }
         
        /// <summary>
        /// Collects the Facebook id of every friend in ValuesList order and sends them in one
        /// request. A null friends collection, or an empty one, sends nothing.
        /// </summary>
        private void HandleFriendsInited()
        {
            if (facebookFriendsModel_.Friends != null)
            {
                List<string> ids = new List<string>();
                for (int i = 0; i < facebookFriendsModel_.Friends.ValuesList.Count; i++)
                {
                    FacebookFriend friend = facebookFriendsModel_.Friends.ValuesList[i];
                    ids.Add(friend.id);
                }
                if (ids.Count > 0)
                {
                    facebookFriendsOnline_.SendGetFriends(ids.ToArray());
                }
            }
        }

        private void HandleGetFriendsResponse(FacebookGetFriendsResponse responce)
        {
            // A null player array is skipped, so the controller is not called.
            if (responce.facebookPlayers != null)
            {
                facebookController_.UpdateFriends(responce.facebookPlayers);
            }
        }

        public override void Dispose()
        {
            // A null model field means the other fields are treated as unset, and no removal is
            // tried. Otherwise every subscription made in Init is removed, including the model's
            // SetCounters delegate.
            if (facebookFriendsModel_ != null)
            {
                facebookController_.GiftSentToFb -= HandleGiftSent;
                facebookFriendsModel_.FriendsInited -= HandleFriendsInited;
                facebookController_.TakeGifts -= HandleTakeGifts;

                facebookFriendsOnline_.SendGiftResponseReceived -= HandleSendGiftResponse;
                facebookFriendsOnline_.GetFriendsResponseReceived -= HandleGetFriendsResponse;
                facebookFriendsOnline_.TakeGiftsResponseReceived -= HandleTakeGiftsResponse;

                playerDataOnline_.PlayerDataReceived -= HandlePlayerDataReceived;

                facebookFriendsListener_.FacebookPlayerMessageReceived -= HandleFacebookPlayer;
                facebookFriendsListener_.FbGiftCountersMessageReceived -= facebookFriendsModel_.SetCounters;
                facebookFriendsListener_.FbReceivedGiftMessageReceived -= HandleReceivedGift;
            }
        }
    }
}
