/*
 * Holds four key constants for the HUD auto-shoot button and the in-game menu camera and aiming
 * options.
 */
namespace MyPlayerInput {

    public static class LangMap
    {
        public const string uiHudAutoShoot = "UI_Hud_AutoShoot";
        public const string uiInGameMenuAlignTpsCamera = "UI_InGameMenu_AlignTpsCamera";
        public const string uiInGameMenuAutoaiming = "UI_InGameMenu_Autoaiming";
        public const string uiInGameMenuAutoshoot = "UI_InGameMenu_Autoshoot";
    }
}
