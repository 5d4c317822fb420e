/*
 * Holds the content key strings that UiSettingsEntries looks up.
 */
namespace HudSystem
{
    public class HudSystemContentKeys
    {
        public static string hudStateMatrix;
        public static string delayBetweenGameplayEvents;
        public static string congratsHudGameplayEventDelay;
        public static string ui_settings;

        /// <summary>
        /// Every key is null until this runs; HudSystemContentMap.Deserialize calls it before it
        /// reads the settings.
        /// </summary>
        public static void Deserialize()
        {
            hudStateMatrix = "hudStateMatrix";
            delayBetweenGameplayEvents = "delayBetweenGameplayEvents";
            congratsHudGameplayEventDelay = "congratsHudGameplayEventDelay";
            ui_settings = "ui_settings";
        }
    }
}
