/*
 * Server reply to facebook_send_gift: the updated gift counters under fb_gift_counters.
 * FacebookFriendsOnline passes them on together with the friend who received the gift.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class FacebookSendGiftResponse : RemoteMessage
    {
        public FbGiftCountersMessage fbGiftCounters;

        public FacebookSendGiftResponse(FbGiftCountersMessage fbGiftCounters)
        {
            this.fbGiftCounters = fbGiftCounters;
        }

        // Используется только для десериализации
        public FacebookSendGiftResponse() { }

        public override void Deserialize()
        {
            fbGiftCounters = GetObject<FbGiftCountersMessage>("fb_gift_counters");
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            // The counters are written as a nested object under the same key that Deserialize
            // reads.
            this.WriteObject("fb_gift_counters", fbGiftCounters);

            return source_;
        }

        public override string ToString()
        {
            return string.Format("FacebookSendGiftResponse: fbGiftCounters: {0};", fbGiftCounters);
        }
    }
}
