/*
 * Holds two key constants, for the click prompt and the tap-to-open prompt.
 */
namespace ShapesInteractionModule
{
    public static class LangMap
    {
        public const string uiClick = "UI_Click";
        public const string uiTapToOpen = "UI_TapToOpen";
    }
}
