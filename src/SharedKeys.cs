/// <summary>
/// Context numbers under the names some modules use (see GameContext).
/// </summary>
public static class SharedKeys
{
    public const int HudPrefabsManager = (int) GameContext.Hud;
}
