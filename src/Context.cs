/// <summary>
/// Context numbers under the names some modules use (see GameContext).
/// </summary>
public static class Context
{
    public const int Application = (int) GameContext.Application;
    public const int Game = (int) GameContext.Game;
    public const int GUI = (int) GameContext.UI;
}
