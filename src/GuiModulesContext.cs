/// <summary>
/// Context numbers under the names some modules use (see GameContext).
/// </summary>
public static class GuiModulesContext
{
    public const int Tech = (int) GameContext.UI;
}
