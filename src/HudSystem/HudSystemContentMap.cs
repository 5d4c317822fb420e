/*
 * Reads the HUD settings from content into the static UiSettings. These settings are the HUD state
 * matrix and two gameplay-event delays.
 */
using SolleTo.Content;


namespace HudSystem
{
    public class HudSystemContentMap : ContentMapBase
    {
        public static UiSettingsEntries UiSettings;

        public override void Deserialize()
        {
            // Keys are filled first because UiSettingsEntries.Deserialize looks up its values by
            // these key strings.
            HudSystemContentKeys.Deserialize();
            UiSettings = FillSettings<UiSettingsEntries>("settings");
            base.Deserialize();
        }
    }

    public class UiSettingsEntries : ContentItem
    {

        /// <summary>
        /// HudStateMatrixSwitcher parses this string with CsvTable and indexes the result as [hud,
        /// state]. The same literal is repeated as the fallback in Deserialize, so both copies must
        /// be edited together or the initializer and the fallback will give different matrices.
        /// </summary>
        public string hudStateMatrix = "1,1,1,1,,,1,,,,,,,,,,,,,,,,,,;1,1,1,,,,1,,,,,,1,,,,1,1,,,,,,,;1,1,1,,,,1,,,,,,,,,,,,,,,,,,;,1,,,,,,,,,,,,,,,,,,,,,,,;,,,,,,,,,,,,,,,,,1,,,,,,,;1,1,1,,,,,,,,,1,1,1,1,1,1,1,,1,,,1,1,;,,,,,,,,,,,,,,,,,,,,,,,,;1,1,1,,,,1,,,,,1,1,1,1,1,1,1,,,,,,1,;,,,,,,,,,,,,,,,,,,,,,,,,;,,,,,,,,,,,,,,,,,,,,,,,,;,,,,,,,,,,,,,,,,,1,,,,,,,;,,,,,,,,,,,,,,,,,1,,,,,,,;,,,,,,,,,,,,,,,,,,,,,,,,;1,1,1,1,1,1,1,,,,,1,1,1,1,1,1,1,1,,,,,1,;,,,,,,,,,,,,,,,,,1,,,,,,,;1,1,1,,1,1,1,,,,,1,1,,,1,1,,,,,,,1,;1,1,1,,,,,,,,,1,1,,,1,1,,,,,,,1,;,,,,,,,,,,,,,,,,,,,,,,,,;,,,,,,,,,,,,,,,,,,,,,,,,;,,,,,,,,,,,,,,,,,,,,,,,,;,,,,1,,,,,,,,,,,,,,,,,,,,;,,,,,,,,,,,,1,,,,,,,,,,,,;,,,,,,,,,,,,1,,,,,,,,,,,,;1,1,1,,,,1,,,,,1,,,,1,1,,,,,,,1,;1,1,1,,,,1,,,,,,,,,1,1,,,,,,,,;,,,,,,,,,,,,,,,,,,,,,,,,;,,,1,,,,,,,,,,,,,,,,,,,,,;,,,,,,,,,,,,,,,,,,,,,,,,;,,1,1,,,,,,,,,,,,,,,,,,,,,;1,1,1,,,,1,,,,,,1,,,,1,1,,,,,,,;,,,,,,,,,,,,,,,,,,,,1,,,,;,,,,,,,,,,,,,,,,,,,1,,,,,;1,1,1,,1,,,,,,,1,1,,,1,1,1,,,,,,1,;,,,,,,,,,,,,,,,,,,,,,,1,,;,,,,,,,,,,,,,,,,,,,,,,,,1";
        public float delayBetweenGameplayEvents = 0.5f;
        public float congratsHudGameplayEventDelay = 1.5f;

        public override void Deserialize()
        {
            // Each TryGet call passes the same value as the field's initializer as its fallback
            // argument.
            hudStateMatrix =
                TryGetString(HudSystemContentKeys.hudStateMatrix,
                    "1,1,1,1,,,1,,,,,,,,,,,,,,,,,,;1,1,1,,,,1,,,,,,1,,,,1,1,,,,,,,;1,1,1,,,,1,,,,,,,,,,,,,,,,,,;,1,,,,,,,,,,,,,,,,,,,,,,,;,,,,,,,,,,,,,,,,,1,,,,,,,;1,1,1,,,,,,,,,1,1,1,1,1,1,1,,1,,,1,1,;,,,,,,,,,,,,,,,,,,,,,,,,;1,1,1,,,,1,,,,,1,1,1,1,1,1,1,,,,,,1,;,,,,,,,,,,,,,,,,,,,,,,,,;,,,,,,,,,,,,,,,,,,,,,,,,;,,,,,,,,,,,,,,,,,1,,,,,,,;,,,,,,,,,,,,,,,,,1,,,,,,,;,,,,,,,,,,,,,,,,,,,,,,,,;1,1,1,1,1,1,1,,,,,1,1,1,1,1,1,1,1,,,,,1,;,,,,,,,,,,,,,,,,,1,,,,,,,;1,1,1,,1,1,1,,,,,1,1,,,1,1,,,,,,,1,;1,1,1,,,,,,,,,1,1,,,1,1,,,,,,,1,;,,,,,,,,,,,,,,,,,,,,,,,,;,,,,,,,,,,,,,,,,,,,,,,,,;,,,,,,,,,,,,,,,,,,,,,,,,;,,,,1,,,,,,,,,,,,,,,,,,,,;,,,,,,,,,,,,1,,,,,,,,,,,,;,,,,,,,,,,,,1,,,,,,,,,,,,;1,1,1,,,,1,,,,,1,,,,1,1,,,,,,,1,;1,1,1,,,,1,,,,,,,,,1,1,,,,,,,,;,,,,,,,,,,,,,,,,,,,,,,,,;,,,1,,,,,,,,,,,,,,,,,,,,,;,,,,,,,,,,,,,,,,,,,,,,,,;,,1,1,,,,,,,,,,,,,,,,,,,,,;1,1,1,,,,1,,,,,,1,,,,1,1,,,,,,,;,,,,,,,,,,,,,,,,,,,,1,,,,;,,,,,,,,,,,,,,,,,,,1,,,,,;1,1,1,,1,,,,,,,1,1,,,1,1,1,,,,,,1,;,,,,,,,,,,,,,,,,,,,,,,1,,;,,,,,,,,,,,,,,,,,,,,,,,,1");

            delayBetweenGameplayEvents =
                TryGetFloat(HudSystemContentKeys.delayBetweenGameplayEvents, 0.5f);
            congratsHudGameplayEventDelay =
                TryGetFloat(HudSystemContentKeys.congratsHudGameplayEventDelay, 1.5f);

            base.Deserialize();
        }
    }
}
