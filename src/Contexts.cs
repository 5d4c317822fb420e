/// <summary>
/// Context numbers under the names some modules use (see GameContext).
/// </summary>
public static class Contexts
{
    public const int HUD = (int) GameContext.Hud;
    public const int WorldMap = (int) GameContext.WorldMap;
}
