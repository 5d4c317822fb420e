/*
 * Keeps the player's money and user flags in step with AMF data. Sync does a full read: it points
 * source at player.common to take user_flags, then at player to fill Money from "money", and fires
 * Synchronized whether or not either node was found. Update applies incremental entries from
 * "money_update" to the same Money dictionary and passes MoneyChanged along.
 */
using NativeAmf;
using System.Collections.Generic;
using SolleTo.Utils;
using RemoteData;

namespace BankModule
{
    public class BankSyncModel : SyncModel
    {
        public Dictionary<int, MoneyMessage> Money { get; private set; }
        /// <summary>
        /// Bits 0 to 3 of UserFlags back Tester, IsPayer, NotFromStore and Offline; for example, a
        /// value of 5 sets Tester and NotFromStore.
        /// </summary>
        public bool Tester { get { return BitMath.GetBit(UserFlags, 0); } }
        public bool IsPayer { get { return BitMath.GetBit(UserFlags, 1); } }
        public bool NotFromStore { get { return BitMath.GetBit(UserFlags, 2); } }
        public bool Offline { get { return BitMath.GetBit(UserFlags, 3); } }
        public int UserFlags { get { return userFlags_; } }

        private int userFlags_;

        public event System.Action<MoneyMessage> MoneyChanged;
        public event System.Action MoneySynchronized;
        public event System.Action Synchronized;

        public BankSyncModel()
        {
            Money = new Dictionary<int, MoneyMessage>();

            Updatable = true;
        }

        public override void Dispose()
        {
            // Only subscribers are dropped here; Money and the flags keep their last values.
            MoneyChanged = null;
            MoneySynchronized = null;
            Synchronized = null;
        }

        public override void Sync(AmfPtr data, bool silent)
        {
            if (TryGetNode(data, out source, "player", "common"))
            {
                // TryGetInt reads from the node that TryGetNode just stored in source, so the two
                // calls must stay in this order.
                TryGetInt("user_flags", out userFlags_);
            }

            if (TryGetNode(data, out source, "player"))
            {
                ReadObjectIntDictionary<MoneyMessage>(Money, "money", silent, MoneySynchronized);

                if (!silent)
                    Log.Online(ToString());
            }

            Synchronized.SafeInvoke();
        }

        public override string ToString()
        {
            return "BankSyncModel: UserFlags: {0};\n Money: {1}".Fmt(
                UserFlags,
                Money.ArrayToString("\n\t"));
        }

        public override void Update(AmfPtr data)
        {
            source = data;

            // Source is overwritten before the check, so a zero pointer also leaves source at
            // zero.
            if (source == AmfPtr.Zero)
                return;

            ReadObjectIntDictionary<MoneyMessage>(Money, "money_update", true, MoneyChanged);
        }
    }
}
