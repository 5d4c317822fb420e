using SolleTo.Content;

namespace ArticulView
{
    /// <summary>
    /// One artikul model, keyed by its id.
    /// </summary>
    public class ArtikulModelsEntries : ContentItem
    {
        public int id;

        public override void Deserialize()
        {
            id = TryGetInt(ArticulViewContentKeys.id, 0);
            intKey = id;
            base.Deserialize();
        }
    }
}
