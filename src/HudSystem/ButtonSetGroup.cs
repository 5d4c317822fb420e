/*
 * Groups of HUD button sets; Undefined comes first, so it is the zero default.
 */
namespace HudSystem
{
    public enum ButtonSetGroup
    {
        Undefined,
        Hud,
        Slots,
        InWindow,
        PlayerInfo,
    }
}
