/*
 * Holds five key constants for the loot pack window and its take hint.
 */
namespace LootModule
{
   public static class LangMap
    {
        /// <summary>
        /// Unlike the other four, this value equals the const name rather than a UI_ prefixed form.
        /// </summary>
        public const string uiLootPackWindowFullInventory = "uiLootPackWindowFullInventory";
        public const string uiLootPackTakeHintTitle = "UI_LootPackTakeHint_Title";
        public const string uiLootPackWindowTakeAll = "UI_LootPackWindow_TakeAll";
        public const string uiLootPackWindowTakeSelection = "UI_LootPackWindow_TakeSelection";
        public const string uiLootPackWindowTitle = "UI_LootPackWindow_Title";
    }
}
