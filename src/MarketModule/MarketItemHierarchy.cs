using UnityEngine;

namespace MarketModule
{
    /// <summary>
    /// A lot in the market window (prefab UIMarketItem, a button): what it gives, its price, why it
    /// cannot be bought now, and its icon.
    /// </summary>
    public class MarketItemHierarchy : MonoBehaviour
    {
        public UILabel title;
        public UILabel price;
        public UILabel state;
        public UISprite icon;
    }
}
