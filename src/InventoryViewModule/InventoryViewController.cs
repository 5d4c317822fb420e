/*
 * Once data has loaded, adds the inventory window to the GUI holder, loads the prefab holder,
 * places the button in its HUD container and wires it to toggle the window. The button is
 * registered under PLAYER_CONTROLLER, so the HUD state switcher shows and hides it.
 */
using HudSystem;
using NguiTools;
using WindowsModule;

namespace InventoryViewModule
{
    /// <summary>
    /// The inventory's way in: the HUD's inventory button, shown with the player's controls, opens
    /// and closes the inventory window.
    /// </summary>
    public class InventoryViewController : SharedObject
    {
        private InventorySeparateSlotsWindow window_;
        private InventoryButtonHierarchy button_;

        public override void OnDataLoaded()
        {
            window_ = GuiModuleHolder.Add<InventorySeparateSlotsWindow>();
            var prefabsManager = GetSharedObject<PrefabsManagerNGUI>();
            prefabsManager.Load(PrefabHolders.InventotyPrefabHolder);
            button_ = prefabsManager.InstantiateNGUIIn<InventoryButtonHierarchy>(PrefabNamesNGUI.UIInventoryButton,
                GetSharedObject<NguiManager>().FullArea.InventoryButtonContainer.gameObject);
            ButtonSet.Up(button_.button, () => WindowsManagerShortcut.ToggleWindow(window_), ButtonSetGroup.Hud);
            GetSharedObject<IHudStateSwitcher>().Register(MyPlayerInputUiElements.PLAYER_CONTROLLER, button_.gameObject);
        }

        public override void Dispose()
        {
            GuiModuleHolder.Remove(window_);
            // button_ is null if OnDataLoaded never ran; the window is removed either way.
            if (button_ != null)
            {
                UnityEngine.Object.Destroy(button_.gameObject);
            }
        }
    }
}
