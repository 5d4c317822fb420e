using UnityEngine;

namespace MarketModule
{
    /// <summary>
    /// The content of a lot's window: what the lot gives, a note above it, its price and the buy
    /// button with its caption.
    /// </summary>
    public class MarketLotWindowHierarchy : MonoBehaviour
    {
        public UILabel note;
        public UILabel title;
        public UILabel price;
        public UIButton buyButton;
        public UILabel buyLabel;
    }
}
