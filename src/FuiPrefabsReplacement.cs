/// <summary>
/// Rebinds the shared prefab holder and prefab name fields to their FUI variants and sets the slot
/// size, so later loads and instantiations by those names pick up the FUI versions. Code that reads
/// these fields before Setup runs gets the earlier values. CloseButtonController, for one, reads
/// WindowsModule, UICloseButton and SLOT_SIZE when it is constructed.
/// </summary>
public class FuiPrefabsReplacement {
	public static void Setup() {
		PrefabHolders.WindowsModule = PrefabHolders.WindowsFUIModule;
		PrefabNamesNGUI.UIWindow = PrefabNamesNGUI.FUIWindow;
		PrefabNamesNGUI.UITabbedWindow = PrefabNamesNGUI.FUITabbedWindow;
		PrefabNamesNGUI.UITabButton = PrefabNamesNGUI.FUITabButton;
		PrefabNamesNGUI.UIInventoryButton = PrefabNamesNGUI.FUIInventoryButton;
		PrefabNamesNGUI.UICloseButton = PrefabNamesNGUI.FUICloseButton;
		PrefabNamesNGUI.UIDialogWindow = PrefabNamesNGUI.FUIDialogWindow;

		PrefabNamesNGUI.UIBeltPanel = PrefabNamesNGUI.FUIBeltPanel;
		PrefabNamesNGUI.UIPlayerHealthWidget = PrefabNamesNGUI.FUIPlayerHealthWidget;
		PrefabNamesNGUI.UIMenuButton = PrefabNamesNGUI.FUIMenuButton;
		PrefabNamesNGUI.UIShopButton = PrefabNamesNGUI.FUIShopButton;

		PrefabNamesNGUI.UICrystalWidget = PrefabNamesNGUI.FUICrystalWidget;

		// These three names are pointed at generic prefabs rather than FUI ones, and both green
		// button names resolve to the same UIGenericIconButton.
		PrefabNamesNGUI.UIMenuTitle = PrefabNamesNGUI.UIGenericLabel;
		PrefabNamesNGUI.UIWideButtonGreen = PrefabNamesNGUI.UIGenericIconButton;
		PrefabNamesNGUI.UIMenuButtonGreen = PrefabNamesNGUI.UIGenericIconButton;
		PrefabNamesNGUI.UIPurchasePopupWidget = PrefabNamesNGUI.FUIPurchasePopupWidget;
		
		PrefabNamesNGUI.UIBaseSlider = PrefabNamesNGUI.FUIBaseSlider;

		PrefabNamesNGUI.UIAimButton = PrefabNamesNGUI.FUIAimButton;
		PrefabNamesNGUI.UIReloadButton = PrefabNamesNGUI.FUIReloadButton;
		PrefabNamesNGUI.UIJumpButton = PrefabNamesNGUI.FUIJumpButton;
		PrefabNamesNGUI.UIActionButton = PrefabNamesNGUI.FUIActionButton;

		//Restore Service
		PrefabHolders.RestoreServiceModule = PrefabHolders.FUIRestoreServiceModule;
		PrefabNamesNGUI.UIRestoreServiceItem = PrefabNamesNGUI.FUIRestoreServiceItem;
		PrefabNamesNGUI.UIRestoreServiceWindow = PrefabNamesNGUI.FUIRestoreServiceWindow;
		PrefabNamesNGUI.UIProgressBar = PrefabNamesNGUI.FUIProgressBar;

		// WindowsModule
		UIStandart.SLOT_SIZE = 150;
	}
}
