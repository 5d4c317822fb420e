using UnityEngine;

namespace LastCraftMoneyModule
{
    /// <summary>
    /// An amount of one money type: its number and the money's icon.
    /// </summary>
    public class MoneyAmountWidgetHierarchy : MonoBehaviour
    {
        public UILabel amount;
        public UISprite icon;
    }
}
