/// <summary>
/// Context numbers under the names some modules use (see GameContext).
/// </summary>
public static class SharedObjectContext
{
    public const int AUTO = (int) GameContext.Auto;
}
