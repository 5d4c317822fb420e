/*
 * Twelve key constants for GDPR prompts, island build and dig restrictions, and tutorial and
 * first-launch messages. Const values are copied into every referencing assembly at compile time,
 * so changing one needs those callers rebuilt.
 */
namespace LastCraftGame
{
    /// <summary>
    /// Constants of Translation keys.
    /// Use instead of simple strins to prevent missing Translations and typo.
    /// </summary>
    public static class LangMap
    {
        public const string gdprlastCraftMessage = "GDPRLastCraftMessage";
        public const string gdprlastCraftTitle = "GDPRLastCraftTitle";
        public const string gdprshowMore = "GDPRShowMore";
        public const string islandUiBuildFobidByCreativeMode = "Island_UI_BuildFobidByCreativeMode";
        public const string islandUiBuildFobidByZone = "Island_UI_BuildFobidByZone";
        public const string islandUiDigFobidByCreativeMode = "Island_UI_DigFobidByCreativeMode";
        public const string islandUiDigFobidByZone = "Island_UI_DigFobidByZone";
        /// <summary>
        /// This value and the next are camel-cased with no UI_ prefix, unlike the rest. The string
        /// as written is the key.
        /// </summary>
        public const string lastCraftBetaTestAcknowledgement = "lastCraftBetaTestAcknowledgement";
        public const string lastCraftFirstLaunch = "lastCraftFirstLaunch";
        public const string tutorialUiForbidDeleteMessage = "Tutorial_UI_ForbidDeleteMessage";
        public const string uiSelectSkinAndNickname = "UI_SelectSkinAndNickname";
        public const string uiYouAreLeavingMap = "UI_You_Are_Leaving_Map";
    }

}
