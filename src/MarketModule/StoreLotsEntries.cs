using SolleTo.Content;

namespace MarketModule
{
    /// <summary>
    /// One store lot: its price in a money type, the money it gives, or the skin it sells.
    /// </summary>
    public class StoreLotsEntries : ContentItem
    {
        public int id;
        public int price;
        public int price_type;
        public int money_total;
        public int skin_id;

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            price = TryGetInt("price", 0);
            price_type = TryGetInt("price_type", 0);
            money_total = TryGetInt("money_total", 0);
            skin_id = TryGetInt("skin_id", 0);
            base.Deserialize();
        }
    }
}
