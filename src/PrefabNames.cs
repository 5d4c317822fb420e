/// <summary>
/// Names of prefabs that are not NGUI widgets' names in PrefabNamesNgui.
/// </summary>
public class PrefabNames
{
	public static string UIRoot = "UIRoot";
	public static string DebugZoneView = "DebugZoneView";
	public static string ColliderZoneView = "ColliderZoneView";
	public static string AlertLight = "AlertLight";
}
