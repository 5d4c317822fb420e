/*
 * Groups six string key constants for the goal dialogue and goal tracking messages. The string
 * values use underscores between words, unlike the camel-cased const names.
 */
namespace GoalsModule
{
    public static class LangMap
    {
        public const string uiGoalDialogueTitle = "UI_Goal_Dialogue_Title";
        public const string uiGoalSet = "UI_Goal_Set";
        public const string uiGoalTrackingCraft = "UI_Goal_Tracking_Craft";
        public const string uiGoalTrackingOn = "UI_Goal_Tracking_On";
        public const string uiGoalTrackingSet = "UI_Goal_Tracking_Set";
        public const string uiGoalUnset = "UI_Goal_Unset";
    }
}
