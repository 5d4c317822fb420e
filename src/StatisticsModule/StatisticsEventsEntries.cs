using SolleTo.Content;

namespace StatisticsModule
{
    /// <summary>
    /// One analytics event: its name and code, the services it goes to, and the StatisticsData keys
    /// whose values it carries (comma-separated).
    /// </summary>
    public class StatisticsEventsEntries : ContentItem
    {
        public int id;
        public string name;
        public string code;
        public bool flurry;
        public bool appsFlyer;
        public string[] values;

        public override void Deserialize()
        {
            id = TryGetInt("id");
            intKey = id;
            name = TryGetString("name", "");
            code = TryGetString("code", "");
            flurry = TryGetInt("flurry") == 1;
            appsFlyer = TryGetInt("apps_flyer") == 1;
            var text = TryGetString("values", "");
            values = text.Length > 0 ? text.Split(',') : new string[0];
            base.Deserialize();
        }
    }
}
