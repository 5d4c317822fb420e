using SolleTo.Content;

namespace ShapesModule
{
    /// <summary>
    /// One shape model: the bundle it is loaded from, under content/object_models/.
    /// </summary>
    public class ObjectModelsEntries : ContentItem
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

        public string GetFullBundlePath()
        {
            return "content/object_models/" + bundle;
        }
    }
}
