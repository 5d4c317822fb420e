using InventoryModule;

namespace CraftModule
{
    /// <summary>
    /// A window that shows one item of the artikuls table by its title; the kinds of item window add
    /// their buttons beside it.
    /// </summary>
    public class CraftItemWindow : WindowsModule.GameWindow
    {
        protected ArtikulsEntries currentArtikul;

        private readonly UILabel titleLabel_;

        public CraftItemWindow(ItemWindows window) : base((int) window)
        {
            prefabsManager.Load(PrefabHolders.InventotyPrefabHolder);
            titleLabel_ = prefabsManager.InstantiateNGUIIn<UILabel>(PrefabNamesNgui.FUICraftItemWindow, Conteiner);
            SetContent(titleLabel_.transform);
        }

        /// <summary>
        /// Opens the window on the item; while it is open the item shown stays.
        /// </summary>
        public virtual void Show(int artikulId)
        {
            if (!Visible)
            {
                InventoryContentMap.Artikuls.TryGetValue(artikulId, out currentArtikul);
            }
            titleLabel_.text = currentArtikul == null ? string.Empty : currentArtikul.Title;
            Open();
        }

        public void Hide()
        {
            if (Visible)
            {
                windowsManager.ToggleWindow(this);
            }
        }
    }
}
