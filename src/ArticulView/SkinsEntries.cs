using SolleTo.Content;

namespace ArticulView
{
    /// <summary>
    /// One player skin, keyed by its id: its gender (1 male, 2 female) and its body model's bundle.
    /// </summary>
    public class SkinsEntries : ContentItem
    {
        public int id;
        public int gender;
        public string bundle;

        public override void Deserialize()
        {
            id = TryGetInt(ArticulViewContentKeys.id, 0);
            intKey = id;
            gender = TryGetInt(ArticulViewContentKeys.gender, 0);
            bundle = TryGetString(ArticulViewContentKeys.bundle, null);
            base.Deserialize();
        }
    }
}
