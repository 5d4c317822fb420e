/*
 * Registers handlers for the server-pushed commands facebook_player, fb_gift_counters and
 * fb_received_gift. Each deserialized message is re-raised as its own typed event. The handlers
 * are registered only in Init, so no event can fire before Init runs.
 */
using System;
using Online;

namespace RemoteDataModule
{
    public class FacebookFriendsListener : OnlineMessengerApi
    {
        public event Action<FacebookPlayerMessage> FacebookPlayerMessageReceived;
        public event Action<FbGiftCountersMessage> FbGiftCountersMessageReceived;
        public event Action<FbReceivedGiftMessage> FbReceivedGiftMessageReceived; 

        public override void Init()
        {
            AddCommandHandler<FacebookPlayerMessage>("facebook_player", message => FacebookPlayerMessageReceived.SafeInvoke(message));
            AddCommandHandler<FbGiftCountersMessage>("fb_gift_counters", message => FbGiftCountersMessageReceived.SafeInvoke(message));
            AddCommandHandler<FbReceivedGiftMessage>("fb_received_gift", message => FbReceivedGiftMessageReceived.SafeInvoke(message));
        }
    }
}
