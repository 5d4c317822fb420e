/// <summary>
/// Names of the prefab holder assets that PrefabsManager.Load reads. Static and writable, so the
/// FUI skin switch can point a module at its FUI holder.
/// </summary>
public class PrefabHolders
{
	public static string NguiPrefabsHolder = "NguiPrefabsHolder";
	public static string WindowsModule = "WindowsModule";
	public static string WindowsFUIModule = "WindowsFUIModule";
	public static string WindowBlurModule = "WindowBlurModule";
	public static string PopUpMessagePrefabsHolder = "PopUpMessagePrefabsHolder";
	public static string GuiElementsPrefabHolder = "GuiElementsPrefabHolder";
	public static string InGameMenu = "InGameMenu";
	public static string GameNotificationsPrefabHolder = "GameNotificationsPrefabHolder";
	public static string RestoreServiceModule = "RestoreServiceModule";
	public static string FUIRestoreServiceModule = "FUIRestoreServiceModule";
}
