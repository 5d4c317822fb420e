using SolleTo.Content;

namespace GenericWindowsModule
{
    /// <summary>
    /// One procedural window: its layout and its text (a localisation key).
    /// </summary>
    public class GenericWindowsEntries : ContentItem
    {
        public int id;
        public GenericWindowType type;
        public string text;

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            type = (GenericWindowType) TryGetInt("type", 0);
            text = TryGetString("text", string.Empty);
            base.Deserialize();
        }
    }
}
