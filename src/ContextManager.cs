/// <summary>
/// Context numbers under the names some modules use (see GameContext).
/// </summary>
public static class ContextManager
{
    public const int GAME = (int) GameContext.Game;
}
