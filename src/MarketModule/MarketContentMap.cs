using System.Collections.Generic;
using SolleTo.Content;

namespace MarketModule
{
    /// <summary>
    /// The store tables: the lots the market sells, its sections and which lots stand in which.
    /// </summary>
    public class MarketContentMap : ContentMapBase
    {
        public static Dictionary<int, StoreLotsEntries> StoreLots;
        public static Dictionary<int, StoreCategoriesEntries> StoreCategories;
        public static Dictionary<int, StoreLotCategoriesEntries> StoreLotCategories;

        public override void Deserialize()
        {
            StoreLots = ReadInt<StoreLotsEntries>("store_lots");
            StoreCategories = ReadInt<StoreCategoriesEntries>("store_categories");
            StoreLotCategories = ReadInt<StoreLotCategoriesEntries>("store_lot_categories");
            base.Deserialize();
        }
    }
}
