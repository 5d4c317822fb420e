using SolleTo.Content;

namespace PlayerModule
{
    /// <summary>
    /// One player stat, keyed by its stat id: whether it is a secondary stat and whether it shows
    /// as a percentage.
    /// </summary>
    public class GameStatsEntries : ContentItem
    {
        public string id;
        public bool secondary;
        public bool displayPercent;

        public override void Deserialize()
        {
            id = TryGetString("id", string.Empty);
            stringKey = id;
            secondary = TryGetInt("secondary", 0) == 1;
            displayPercent = TryGetInt("display_percent", 0) == 1;
            base.Deserialize();
        }
    }
}
