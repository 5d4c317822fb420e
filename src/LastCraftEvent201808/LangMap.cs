/*
 * Holds six event text key constants. Unlike most key sets, these values are dotted and
 * hyphenated, such as Event.main-text, so the const names drop the punctuation.
 */
namespace LastCraftEvent201808
{
    public static class LangMap
    {
        public const string eventBottom = "Event.bottom";
        public const string eventBottomLeft = "Event.bottom-left";
        public const string eventButton = "Event.button";
        public const string eventHeader = "Event.header";
        public const string eventMainText = "Event.main-text";
        public const string eventShortDescription = "Event.short-description";
    }
}
