using SolleTo.Content;

namespace MarketModule
{
    /// <summary>
    /// Puts a store lot in a market section.
    /// </summary>
    public class StoreLotCategoriesEntries : ContentItem
    {
        public int id;
        public int lot_id;
        public int category_id;

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            lot_id = TryGetInt("lot_id", 0);
            category_id = TryGetInt("category_id", 0);
            base.Deserialize();
        }
    }
}
