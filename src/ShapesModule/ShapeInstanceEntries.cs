using SolleTo.Content;

namespace ShapesModule
{
    /// <summary>
    /// Base row of a shape placed in the world: its id, its position text ("x;y;z") and the rest of
    /// what a shape instance reads (model, rotation, title, flags, cast action).
    /// </summary>
    public class ShapeInstanceEntries : ContentItem, IShapeInstanceEntries
    {
        public int id;
        public string pos;

        public int Id { get { return id; } set { id = value; } }
        public int ObjectModelId { get; set; }
        public string Pos { get { return pos; } set { pos = value; } }
        public string Rotation { get; set; }
        public string Title { get; set; }
        public int Flags { get; set; }
        public int CastActionId { get; set; }

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            pos = TryGetString("position", string.Empty);
            ObjectModelId = TryGetInt("object_model_id", 0);
            Rotation = TryGetString("rotation", string.Empty);
            Title = TryGetString("title", string.Empty);
            Flags = TryGetInt("flags", 0);
            CastActionId = TryGetInt("cast_action_id", 0);
            base.Deserialize();
        }
    }
}
