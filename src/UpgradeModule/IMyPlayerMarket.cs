/*
 * Market contract: int-keyed section entries, market groups mapped to int lists, selling with a
 * callback, using an entry, buying armor or weapon selections, and setting or applying price
 * filters.
 */
using PlayerModule;
using ShopModule.ItemEntry;
using System;
using System.Collections.Generic;

namespace UpgradeModule
{
    public interface IMyPlayerMarket
    {
        Dictionary<int, UpgradeEntries> sectionEntries { get; }
        IReadOnlyDictionary<MarketGroup, List<int>> categoryGroup { get; }

        void UpdateSectionsIndexes();
        void Sell(int armor, Action<ShopItemEntry> callback);
        void LoadAndUseArtikul(UpgradeEntries entries);
        void ApplyPriceFilter(BuyPriority priority);
        void BuyArmorSelection(int armorId);
        void BuyWeaponSelection(int weaponId);
        void SetPriceFilters();
    }

    /// <summary>
    /// NotSet is zero, so an unset priority reads as NotSet.
    /// </summary>
    public enum BuyPriority
    {
        NotSet,
        PriceLow,
        PriceHigh,
    }
}
