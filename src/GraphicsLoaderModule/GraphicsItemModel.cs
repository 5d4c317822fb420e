namespace GraphicsLoaderModule
{
    using UnityEngine;

    /// <summary>
    /// The state of one graphics item: its service, how its load stands and the instance made
    /// from it.
    /// </summary>
    public class GraphicsItemModel
    {
        public GraphicsItemModel(GraphicsService service)
        {
            Service = service;
        }

        public GraphicsService Service { get; private set; }

        public LoadingStatus Status { get; set; }

        public GameObject Instance { get; set; }

        /// <summary>
        /// The body's width; half of it counts beyond a weapon's range.
        /// </summary>
        public float width;

        /// <summary>
        /// The colliders of the instance, set when it is made.
        /// </summary>
        public Collider[] colliders;
    }
}
