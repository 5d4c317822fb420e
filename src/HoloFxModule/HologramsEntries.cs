using SolleTo.Content;

namespace HoloFxModule
{
    /// <summary>
    /// One hologram shown over world objects: its id is the HoloNotificationType it shows, with the
    /// model it is drawn with.
    /// </summary>
    public class HologramsEntries : ContentItem
    {
        public int id;
        public string bundle;

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            bundle = TryGetString("bundle", string.Empty);
            base.Deserialize();
        }
    }
}
