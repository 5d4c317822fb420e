/*
 * Builds a full-width window from a prefab, anchors it inside the safe area, wires the background
 * and back button, and can host a belt hud. The constructor does all setup in order: load the
 * prefab holder, instantiate and anchor the hierarchy, hand it to the base window, then optionally
 * build a belt and hide the title. Visibility changes flow through the ViewChanged handler to
 * whichever belt hud was created, and Dispose detaches that handler before tearing the huds down.
 */
using UnityEngine;

using SolleTo.Infrastructure;

namespace InventoryViewModule {
    public class BottomBackWindow : WindowsModule.GameWindow {
        protected BottomBackWindowHierarchy hierarchy;
        protected UIButton backButton;

        /// <summary>
        /// At most one of these two huds is non-null, since the constructor picks one by isEditor.
        /// </summary>
        CraftyVoxelEngine.Editor.EditorBeltHud editorBeltHud_;
        protected BeltHud beltHud_;

        /// <summary>
        /// The window of the given number; isEditor only matters when useBelt is true.
        /// </summary>
        public BottomBackWindow(int id, bool useBelt = false, bool useTitle = true, bool isEditor = false)
                : base(id, false, false) {
            // The prefab holder is loaded first because the next instantiations take prefabs from
            // it.
            prefabsManager.Load(PrefabHolders.InventotyPrefabHolder);

            HudState = 15;
            ExclusiveGroup = 2;
            CloseOnEsc = true;
            HeavyGraphics = true;

            #region Window hierarchy
            hierarchy = prefabsManager.InstantiateNGUIIn<BottomBackWindowHierarchy>(
                    PrefabNamesNGUI.BottomBackWindow, nguiManager.SafeArea.gameObject);
            hierarchy.backgroundSprite.color = GuiElementsModule.ColorScheme.BackgroundColor;

            var backgroundButton = hierarchy.backgroundSprite.gameObject.AddMissingComponent<UIButton>();
            // Clicks on the background sprite, outside the window's content, are routed to
            // InvokeMissClick.
            EventDelegate.Set(backgroundButton.onClick, InvokeMissClick);

            backButton = prefabsManager.InstantiateNGUIIn<UIButton>(
                    PrefabNamesNGUI.UICloseButton, hierarchy.backButtonHolder.gameObject);
            ButtonSet.Up(backButton, OnBackClicked, HudSystem.ButtonSetGroup.InWindow);

            hierarchy.panel.depth = 310;
            // NGUI anchor: centred horizontally with 920 pixels each side (1840 wide), bottom 20
            // above the safe area's bottom edge, top 87 below its top edge.
            hierarchy.widget.SetAnchor(
                    nguiManager.SafeArea.gameObject,
                    0.5f, -920, 0.0f, 20,
                    0.5f, 920, 1.0f, -87);
            SetContent(hierarchy.transform, true, true, false, false);
            #endregion Window hierarchy

            if (useBelt) {
                if (isEditor) {
                    editorBeltHud_ = new CraftyVoxelEngine.Editor.EditorBeltHud(hierarchy.beltHolder.gameObject);
                } else {
                    beltHud_ = BeltHudFabric.Get();
                    // The shared belt hud is reconfigured (own panel removed, big slots, top
                    // anchor 65) before Build places it in this window's belt holder.
                    beltHud_.RemovePanel();
                    beltHud_.topAnchor = 65;
                    beltHud_.slotViewType = SlotViewType.Big;
                    beltHud_.Build(hierarchy.beltHolder.gameObject);
                }
            }

            if (!useTitle) {
                hierarchy.title.gameObject.SetActive(false);
                // Without a title, the content container is stretched to the whole widget with
                // zero insets, taking the title's space.
                hierarchy.contentContainer.SetAnchor(hierarchy.widget.gameObject, 0, 0, 0, 0);
            }

            ViewChanged += HandleViewChanged;
        }

        private void HandleViewChanged(object sender, BoolEventArguments e) {
            if (beltHud_ != null) {
                beltHud_.SwitchVisible(Visible);
            }
            if (editorBeltHud_ != null) {
                editorBeltHud_.SwitchVisible(Visible);
            }
        }

        private void OnBackClicked() {
            // Toggling only while visible keeps a stray click from reopening a hidden window.
            if (Visible) {
                WindowsModule.WindowsManagerShortcut.ToggleWindow(this);
            }
        }

        public override void Dispose() {
            // Unsubscribed first, so no later ViewChanged reaches belt huds that are being
            // disposed.
            ViewChanged -= HandleViewChanged;
            base.Dispose();
            if (editorBeltHud_ != null) {
                editorBeltHud_.Dispose();
            }
            if (beltHud_ != null) {
                beltHud_.Dispose();
            }
        }
    }
}
