/// <summary>
/// Names of the prefab holder assets that PrefabsManager.Load reads. Static and writable, so the
/// FUI skin switch can point a module at its FUI holder.
/// </summary>
public class PrefabHolders
{
	/// <summary>
	/// Each value equals its field's name, and it is the string, not the field name, that Load
	/// receives. The fields are static and not const, so an assignment at runtime changes what
	/// every later read returns.
	/// </summary>
	public static string NguiPrefabsHolder = "NguiPrefabsHolder";
	public static string WindowsModule = "WindowsModule";
	/// <summary>
	/// WindowsModule and WindowsFUIModule are separate entries, as are RestoreServiceModule and
	/// FUIRestoreServiceModule below.
	/// </summary>
	public static string WindowsFUIModule = "WindowsFUIModule";
	public static string WindowBlurModule = "WindowBlurModule";
	public static string PopUpMessagePrefabsHolder = "PopUpMessagePrefabsHolder";
	public static string GuiElementsPrefabHolder = "GuiElementsPrefabHolder";
	public static string InGameMenu = "InGameMenu";
	public static string PlayerControlsPrefabHolder = "PlayerControlsPrefabHolder";
	public static string PlayerUiPrefabHolder = "PlayerUiPrefabHolder";
	public static string DeathScreenPrefabHolder = "DeathScreenPrefabHolder";
	public static string ExpiriencePrefabsHolder = "ExpiriencePrefabsHolder";
	public static string PlayerNicknamePrefabsHolder = "PlayerNicknamePrefabsHolder";
	public static string WeaponSightsPrefabsHolder = "WeaponSightsPrefabsHolder";
	public static string GameNotificationsPrefabHolder = "GameNotificationsPrefabHolder";
	public static string BankPrefabsHolder = "BankPrefabsHolder";
	/// <summary>
	/// Read by the constructors of MarketWindow and ItemsReceivedToPostWindow at the moment they
	/// load it.
	/// </summary>
	public static string MarketPrefabsHolder = "MarketPrefabsHolder";
	public static string FacebookPrefabHolder = "FacebookPrefabHolder";
	public static string SocialViewModule = "SocialViewModule";
	public static string AccountLinkViewModule = "AccountLinkViewModule";
	public static string RestoreServiceModule = "RestoreServiceModule";
	public static string FUIRestoreServiceModule = "FUIRestoreServiceModule";
	public static string ChatModulePrefabsHolder = "ChatModulePrefabsHolder";
	public static string MapZonesPrefabsHolder = "MapZonesPrefabsHolder";
	/// <summary>
	/// Read by LootPackWindow's constructor; it is a separate entry from InventotyPrefabHolder
	/// below.
	/// </summary>
	public static string InventoryViewModule = "InventoryViewModule";
	public static string InventotyPrefabHolder = "InventotyPrefabHolder";
	public static string CreativeModePrefabsHolder = "CreativeModePrefabsHolder";
	public static string TargetDesignation3dPrefabsHolder = "TargetDesignation3dPrefabsHolder";
	public static string WorldMapModule = "WorldMapModule";
	public static string CraftyVoxelEngineEditorPrefabsHolder = "CraftyVoxelEngineEditorPrefabsHolder";
	public static string CraftyVoxelEngineEditorUiPrefabsHolder = "CraftyVoxelEngineEditorUiPrefabsHolder";
	public static string SplashScreenPrefabHolder = "SplashScreenPrefabHolder";
	public static string PlayersRatingsTableModule = "PlayersRatingsTableModule";
	public static string MatchProgressWidgetPrefabsHolder = "MatchProgressWidgetPrefabsHolder";
}
