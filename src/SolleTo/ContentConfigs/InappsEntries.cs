using BankModule;
using SolleTo.Content;

namespace SolleTo.ContentConfigs
{
    /// <summary>
    /// One real-money pack of the app store: its store product id (inapp), and the price and currency
    /// shown until the store gives its own. Only enabled packs are offered.
    /// </summary>
    public class InappsEntries : ContentItem
    {
        public int id;
        public string inapp;
        public float price;
        public string currency;
        public bool enabled;

        public override void Deserialize()
        {
            id = TryGetInt(BankContentKeys.id, 0);
            intKey = id;
            inapp = TryGetString(BankContentKeys.inapp);
            price = TryGetFloat(BankContentKeys.price, 0f);
            currency = TryGetString(BankContentKeys.currency);
            enabled = TryGetInt(BankContentKeys.enabled, 0) == 1;
            base.Deserialize();
        }
    }
}
