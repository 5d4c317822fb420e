/// <summary>
/// Context numbers under the names some modules use (see GameContext).
/// </summary>
public static class SharedType
{
    public const int PerServer = (int) GameContext.UI;
}
