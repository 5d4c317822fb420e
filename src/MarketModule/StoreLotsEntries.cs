using BankModule;
using SolleTo.ContentConfigs;
using SolleTo.Content;

namespace MarketModule
{
    /// <summary>
    /// One store lot: its price in a money type, or the real-money pack (inapp) that sells it; what it
    /// gives: the money, a skin, or count of an artikul; the level it opens at, the window it opens
    /// (lot_type: 0 one item, 1 several, 2 a chance), and whether it is offered on death (recommended:
    /// bit 0 any death, bit 1 death by resource). A lot on sale between two packs names the usual one
    /// as inapp_old.
    /// </summary>
    public class StoreLotsEntries : ContentItem
    {
        public int id;
        public int price;
        public int price_type;
        public int money_total;
        public int skin_id;
        public int artikul_id;
        public int count;
        public int inapp_id;
        public int inapp_old_id;
        public string icon;
        public int level;
        public int lot_type;
        public int recommended;

        /// <summary>
        /// The lot's real-money pack; null for a lot sold for in-game money.
        /// </summary>
        public InappsEntries inapp
        {
            get { return Inapp(inapp_id); }
        }

        public InappsEntries inapp_old
        {
            get { return Inapp(inapp_old_id); }
        }

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            price = TryGetInt("price", 0);
            price_type = TryGetInt("price_type", 0);
            money_total = TryGetInt("money_total", 0);
            skin_id = TryGetInt("skin_id", 0);
            artikul_id = TryGetInt("artikul_id", 0);
            count = TryGetInt("count", 1);
            inapp_id = TryGetInt("inapp", 0);
            inapp_old_id = TryGetInt("inapp_old", 0);
            icon = TryGetString("icon", string.Empty);
            level = TryGetInt("level", 0);
            lot_type = TryGetInt("lot_type", 0);
            recommended = TryGetInt("recommended", 0);
            base.Deserialize();
        }

        private static InappsEntries Inapp(int inappId)
        {
            InappsEntries entry;
            return BankContentMap.Inapps != null && BankContentMap.Inapps.TryGetValue(inappId, out entry) ? entry : null;
        }
    }
}
