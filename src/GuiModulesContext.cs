/// <summary>
/// The context of the GUI's per-server services (see GameContext, SharedType.PerServer).
/// </summary>
public static class GuiModulesContext
{
    public const int Tech = (int) GameContext.UI;
}
