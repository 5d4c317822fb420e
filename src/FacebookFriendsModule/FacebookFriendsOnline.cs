/*
 * Sends the friends-feature commands to the server and raises a typed event when each reply
 * arrives. Each Send pairs a command with a callback. The send-gift and take-gifts callbacks
 * capture the caller's friend or gift array, so the events can report these along with the reply.
 */
using System;
using RemoteDataModule;
using Online;

namespace FacebookFriendsModule
{
    public class FacebookFriendsOnline : SwitchableOnlineMessengerApi
    {
        public event Action<FacebookGetFriendsResponse> GetFriendsResponseReceived;
        public event Action<FbGiftCountersMessage, FacebookFriend> SendGiftResponseReceived;
        public event Action<FacebookGift[]> TakeGiftsResponseReceived; 

        public void SendGetFriends(string[] friendsIds)
        {
            Send<FacebookGetFriendsResponse>(new FacebookGetFriendsCommand(friendsIds), HandleGetFriendsResponce);
        }

        private void HandleGetFriendsResponce(FacebookGetFriendsResponse responce)
        {
            GetFriendsResponseReceived.SafeInvoke(responce);
        }

        public void SendSendGift(FacebookFriend friend)
        {
            // The friend is captured because the reply carries only counters, and
            // SendGiftResponseReceived needs both.
            Send<FacebookSendGiftResponse>(new FacebookSendGiftCommand(friend.userId), 
                response => HandleSendGiftResponce(response, friend));
        }

        private void HandleSendGiftResponce(FacebookSendGiftResponse response, FacebookFriend friend)
        {
            SendGiftResponseReceived.SafeInvoke(response.fbGiftCounters, friend);
        }

        public void SendTakeGifts(int fromUsedId, FacebookGift[] gifts)
        {
            var cmd = new FacebookTakeGiftsCommand();
            // fromUserId stays null for an id of 0 or below, so the command goes out without that
            // field.
            if (fromUsedId > 0) cmd.fromUserId = fromUsedId;
            // The reply's content is ignored, and the event reports the gifts that were passed in.
            Send(cmd, r=>HandleTakeGiftsResponseReceived(gifts));
        }

        private void HandleTakeGiftsResponseReceived(FacebookGift[] gifts)
        {
            TakeGiftsResponseReceived.SafeInvoke(gifts);
        }
    }
}
