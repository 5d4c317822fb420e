/*
 * Shows the debug buttons from DebugButtonsManager as a grid on the left side of the screen. Init
 * resolves the shared managers, loads the button prefab holder and prepares the grid, which starts
 * hidden. OnDataLoaded then subscribes to new buttons and builds the initial set, so Init must
 * come first. Whenever a button is added, Refresh disposes every existing button view and rebuilds
 * the full list from the manager.
 */
using System.Collections.Generic;
using SolleTo.Infrastructure;
using SolleTo.Utils;
using SolleTo.Utils.Unity;
using NguiTools;

namespace DebugUtils
{
    public class DebugGuiController : SharedObject
    {
        /// <summary>
        /// Static prefab names, also read by DebugGuiButton when it creates each button.
        /// </summary>
        public static string buttonPrefab = PrefabNamesNGUI.UIMenuButtonGreen;
        public static string buttonPrefabHolder = PrefabHolders.InGameMenu;

        private List<DebugGuiButton> buttons_;
        private DebugButtonsManager debugButtonsManager_;
        private KeyboardInputManager inputManager_;

        private UIGrid leftSideUiGrid_;
        private NguiManager nguiManager_;
        private PrefabsManagerNGUI prefabsManager_;

        public DebugGuiController()
        {
        }

        public override void Dispose()
        {
            Clear();
            debugButtonsManager_.ButtonAdded -= HandleButtonAdded;
        }

        public override void Init()
        {
            this.GetSharedObject(out inputManager_);
            this.GetSharedObject(out prefabsManager_);
            this.GetSharedObject(out nguiManager_);
            this.GetSharedObject(out debugButtonsManager_);

            prefabsManager_.Load(buttonPrefabHolder);

            leftSideUiGrid_ = nguiManager_.FullArea.LeftSideGrid;
            // Cell width matches the 250-pixel button width set by DebugGuiButton; at most 5
            // buttons go in each line.
            leftSideUiGrid_.cellWidth = 250;
            leftSideUiGrid_.maxPerLine = 5;
            leftSideUiGrid_.repositionNow = true;
            leftSideUiGrid_.gameObject.SetActive(false);

            buttons_ = new List<DebugGuiButton>();
        }

        public override void OnDataLoaded()
        {
            leftSideUiGrid_.repositionNow = true;

            debugButtonsManager_.ButtonAdded += HandleButtonAdded;
            // Called directly with null to build buttons already registered before the
            // subscription; the argument is unused.
            HandleButtonAdded(null);
        }

        /// <summary>
        /// Flips the grid between shown and hidden; it starts hidden after Init.
        /// </summary>
        public void ToggleVisibility()
        {
            var active = !leftSideUiGrid_.gameObject.activeSelf;
            leftSideUiGrid_.gameObject.SwitchActive(active);
        }

        private void Add(DebugButton model)
        {
            // Context is passed as the layer, so the button resolves its prefab manager from the
            // same layer.
            var debugGuiButton = new DebugGuiButton(model, leftSideUiGrid_.gameObject, Context);

            buttons_.Add(debugGuiButton);

            // Each model's hotkey is registered with the same action as its button.
            inputManager_.AddHotkey(model.hotKey, model.action);
        }

        private void Clear()
        {
            for (int i = 0; i < buttons_.Count; i++)
            {
                buttons_[i].Dispose();
            }

            buttons_.Clear();
        }

        private void HandleButtonAdded(DebugButton button)
        {
            Refresh();
        }

        /// <summary>
        /// Rebuilds from scratch rather than appending, so the grid always matches the manager's
        /// current list and order.
        /// </summary>
        private void Refresh()
        {
            Clear();

            for (int i = 0; i < debugButtonsManager_.Buttons.Count; i++)
            {
                Add(debugButtonsManager_.Buttons[i]);
            }

            leftSideUiGrid_.repositionNow = true;
            leftSideUiGrid_.enabled = true;
        }
    }
}
