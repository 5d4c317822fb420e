namespace ShapeInteractionModule
{
    /// <summary>
    /// How a shape's hint is shown: as what, with which text (a localisation key), for how long (top
    /// message only) and, for a procedural window, which one.
    /// </summary>
    public class HintOnInteractParams
    {
        public HintPresentationType presentationType;
        public string localizedMessageKey;
        public float hideTimeout;
        public int proceduralWindowId;
    }
}
