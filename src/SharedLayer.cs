/// <summary>
/// Context numbers under the names some modules use (see GameContext).
/// </summary>
public static class SharedLayer
{
    public const int Tick = (int) GameContext.Game;
}
