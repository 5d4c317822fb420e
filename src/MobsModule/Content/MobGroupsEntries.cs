using SolleTo.Content;

namespace MobsModule.Content
{
    /// <summary>
    /// One mob group, keyed by its id.
    /// </summary>
    public class MobGroupsEntries : ContentItem
    {
        public int id;
        public string title;

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            title = TryGetString("title", string.Empty);
            base.Deserialize();
        }
    }
}
