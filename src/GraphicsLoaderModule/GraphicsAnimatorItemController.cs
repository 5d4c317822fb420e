namespace GraphicsLoaderModule
{
    using UnityEngine;

    /// <summary>
    /// An item of a player's or mob's bundle.
    /// </summary>
    public class GraphicsAnimatorItemController : GraphicsItemController
    {
        public GraphicsAnimatorItemController(GraphicsService service, Transform parent) : base(service, parent)
        {
        }
    }
}
