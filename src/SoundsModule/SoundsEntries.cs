using SolleTo.Content;

namespace SoundsModule
{
    /// <summary>
    /// A sound of the "sounds" table: its clip file, the action flags it serves, its group and how
    /// long it plays.
    /// </summary>
    public class SoundsEntries : ContentItem
    {
        public int id;
        public string file;
        public int flags;
        public int group;
        public float duration;

        public override void Deserialize()
        {
            id = TryGetInt("id");
            intKey = id;
            file = TryGetString("file", "");
            flags = TryGetInt("flags");
            group = TryGetInt("group");
            duration = TryGetFloat("duration", 1f);
            base.Deserialize();
        }
    }
}
