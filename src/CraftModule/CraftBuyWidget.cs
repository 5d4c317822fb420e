using System;
using InventoryModule;
using MarketModule;
using NguiTools;

namespace CraftModule
{
    /// <summary>
    /// The buy button of an item window: shown while the window wants it and a store lot gives the
    /// item, with the lot's price; a click buys that lot through the market.
    /// </summary>
    public class CraftBuyWidget : IDisposable
    {
        private readonly UIButton button_;
        private MarketItemController lot_;
        private bool visible_;

        public CraftBuyWidget(ItemWindows button)
        {
            var prefabsManager = Shared.Get<PrefabsManagerNGUI>((int) GameContext.Game);
            prefabsManager.Load(PrefabHolders.InventotyPrefabHolder);
            button_ = prefabsManager.InstantiateNGUIIn<UIButton>(PrefabNamesNgui.FUICraftBuyButton, Shared.Get<NguiManager>().FullArea.GoalSetButtonContainer.gameObject);
            button_.name = button.ToString();
            ButtonSet.Up(button_, HandleClicked, HudSystem.ButtonSetGroup.InWindow);
            Refresh();
        }

        public bool Visible
        {
            get { return visible_; }
            set
            {
                visible_ = value;
                Refresh();
            }
        }

        /// <summary>
        /// Finds the market's lot that gives the item (none when the market has no such lot).
        /// </summary>
        public void SetArtikul(ArtikulsEntries artikul)
        {
            MarketManager market;
            lot_ = artikul != null && Shared.TryGet(out market) ? market.MarketItems.Find(item => item.Entry.artikul_id == artikul.id) : null;
            button_.GetComponent<UILabel>().text = lot_ == null ? string.Empty : lot_.PriceText;
            Refresh();
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(button_.gameObject);
        }

        private void Refresh()
        {
            button_.gameObject.SetActive(visible_ && lot_ != null);
        }

        private void HandleClicked()
        {
            Shared.Get<MarketManager>().TrySendBuyLot(lot_);
        }
    }
}
