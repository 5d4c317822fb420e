/// <summary>
/// Names of prefabs that are not NGUI widgets' names in PrefabNamesNgui.
/// </summary>
public class PrefabNames
{
	public static string UIRoot = "UIRoot";
}
