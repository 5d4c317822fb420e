using System.Collections.Generic;
using SolleTo.Content;

namespace MarketModule
{
    /// <summary>
    /// The store tables: the lots the market sells.
    /// </summary>
    public class MarketContentMap : ContentMapBase
    {
        public static Dictionary<int, StoreLotsEntries> StoreLots;

        public override void Deserialize()
        {
            StoreLots = ReadInt<StoreLotsEntries>("store_lots");
            base.Deserialize();
        }
    }
}
