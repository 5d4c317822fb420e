using SolleTo.Content;

namespace ShapesModule
{
    /// <summary>
    /// Base row of a shape placed in the world: its id and its position text ("x;y;z").
    /// </summary>
    public class ShapeInstanceEntries : ContentItem
    {
        public int id;
        public string pos;

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            pos = TryGetString("position", string.Empty);
            base.Deserialize();
        }
    }
}
