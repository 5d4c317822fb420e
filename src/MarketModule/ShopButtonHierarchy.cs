using UnityEngine;

namespace MarketModule
{
    /// <summary>
    /// The HUD's shop button (prefab UIShopButton, a button) and where its mail badge goes.
    /// </summary>
    public class ShopButtonHierarchy : MonoBehaviour
    {
        public UIWidget notificationContainer;
    }
}
