/*
 * Holds the player's gift counters and received gifts as read from synced player data, and raises
 * Synchronized after every Sync call.
 */
using System;
using System.Collections.Generic;
using SolleTo.Utils;
using NativeAmf;
using RemoteDataModule;

namespace FacebookFriendsModule
{
    public class FacebookFriendsSyncModel : SyncModel
    {
        private FbGiftCountersMessage fbGiftCounters_;

        public FbGiftCountersMessage FbGiftCounters
        {
            get { return fbGiftCounters_; }
        }

        public Dictionary<int, FbReceivedGiftMessage> FbReceivedGifts { get; private set; }

        public event Action Synchronized;

        public FacebookFriendsSyncModel()
        {
            priority = 7;
            FbReceivedGifts = new Dictionary<int, FbReceivedGiftMessage>();
        }

        public override void Dispose()
        {
            // Drops all subscribers, so the model keeps no listener references after disposal.
            Synchronized = null;
        }

        public override void Sync(AmfPtr data, bool silent)
        {
            // Fields are read only when a player node is present. Otherwise the earlier values
            // stay, but Synchronized still fires below.
            if (TryGetNode(data, out source_, "player"))
            {
                TryGetObject("fb_gift_counters", out fbGiftCounters_);
                
                // The same dictionary instance is passed in to be filled, so FbReceivedGifts never
                // changes identity.
                ReadObjectIntDictionary(FbReceivedGifts, "fb_received_gifts", silent);

                // silent turns off only the log line, not the event.
                if (!silent)
                {
                    Log.Online(ToString());
                }
            }

            Synchronized.SafeInvoke();
        }

        public override string ToString()
        {
            return string.Format("FacebookFriendsSyncModel: FbGiftCounters: {0};\n FbReceivedGifts: {1}", FbGiftCounters, ArrayUtils.ArrayToString(FbReceivedGifts, "\n\t"));
        }
    }
}
