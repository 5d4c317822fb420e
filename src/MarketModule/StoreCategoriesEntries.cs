using SolleTo.Content;

namespace MarketModule
{
    /// <summary>
    /// A section of the market (ids as in StoreCategoryMap): its title key and place among the tabs.
    /// </summary>
    public class StoreCategoriesEntries : ContentItem
    {
        public int id;
        public string title;
        public int sort_val;

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            title = TryGetString("title", string.Empty);
            sort_val = TryGetInt("sort_val", 0);
            base.Deserialize();
        }
    }
}
