/*
 * Holds the quest key constants: quest window buttons and tabs, goal and HUD titles, level-up and
 * reward text, and dialogue acceptance.
 */
using SolleTo.Requirements;
using RequirementsModule;
using UnityEngine;

namespace QuestsModule
{
    public static class LangMap
    {
        /// <summary>
        /// These values use three spellings: plain camel case such as DialogueAccept, dotted such
        /// as Event.quest-name, and UI_ with underscores. The const name does not reveal which, so
        /// check the string before editing.
        /// </summary>
        public const string dialogueAccept = "DialogueAccept";
        public const string eventQuestName = "Event.quest-name";
        /// <summary>
        /// The uiQuestWindow values from here repeat their const names exactly.
        /// uiQuestWindowRequestCancel and the other UI_Quest_Window values below use the
        /// underscored form, so two similarly named keys can point at differently shaped strings.
        /// </summary>
        public const string uiQuestWindowBonusTitle = "uiQuestWindowBonusTitle";
        public const string uiQuestWindowCancel = "uiQuestWindowCancel";
        public const string uiQuestWindowComplete = "uiQuestWindowComplete";
        public const string uiQuestWindowCompleteNpc = "uiQuestWindowCompleteNpc";
        public const string uiQuestWindowFullInventory = "uiQuestWindowFullInventory";
        public const string uiQuestWindowNeedStart = "uiQuestWindowNeedStart";
        public const string uiQuestWindowNextUpgradeTask = "uiQuestWindowNextUpgradeTask";
        public const string uiQuestWindowStart = "uiQuestWindowStart";
        public const string uiQuestWindowUpgradeTask = "uiQuestWindowUpgradeTask";
        public const string uiAdditionalQuest = "UI_Additional_Quest";
        public const string uiContinue = "UI_Continue";
        public const string uiExpKillCombat = "UI_Exp_Kill_Combat";
        public const string uiLevelUp = "UI_Level_Up";
        public const string uiLevelUpDescription = "UI_Level_Up_Description";
        public const string uiQuestGoalSet = "UI_Quest_Goal_Set";
        public const string uiQuestHudTitle = "UI_Quest_Hud_Title";
        public const string uiQuestWindowCommonTab = "UI_Quest_Window_Common_Tab";
        public const string uiQuestWindowCompleteCongratulation = "UI_Quest_Window_Complete_Congratulation";
        public const string uiQuestWindowDailyTab = "UI_Quest_Window_Daily_Tab";
        public const string uiQuestWindowEmpty = "UI_Quest_Window_Empty";
        public const string uiQuestWindowRequestCancel = "UI_Quest_Window_Request_Cancel";
        public const string uiQuestWindowRequirementsTitle = "UI_Quest_Window_Requirements_Title";
        public const string uiQuestWindowStoryTab = "UI_Quest_Window_Story_Tab";
        public const string uiReward = "UI_Reward";
    }

   

}
