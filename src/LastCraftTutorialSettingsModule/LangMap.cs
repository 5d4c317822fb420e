/*
 * Holds the single UI_Start key constant for tutorial settings.
 */
using UnityEngine;

namespace LastCraftTutorialSettingsModule
{
    public static class LangMap
    {
        public const string uiStart = "UI_Start";
    }
}
