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
    }
}
