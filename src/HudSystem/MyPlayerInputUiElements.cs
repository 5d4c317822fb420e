/*
 * Holds a single integer constant for player input UI elements.
 */
namespace HudSystem
{
    public class MyPlayerInputUiElements
    {
        public const int PLAYER_CONTROLLER = 45;
    }
}
