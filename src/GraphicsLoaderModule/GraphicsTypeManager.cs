namespace GraphicsLoaderModule
{
    using System.Collections.Generic;

    /// <summary>
    /// The graphics services of the game, one instance of each GraphicsService class, by the
    /// GraphicsItemType it serves.
    /// </summary>
    public class GraphicsTypeManager
    {
        private static GraphicsTypeManager instance_;

        private readonly Dictionary<GraphicsItemType, GraphicsService> services_ = new Dictionary<GraphicsItemType, GraphicsService>();

        private GraphicsTypeManager()
        {
            foreach (GraphicsService service in AssemblyScanner.CreateInstances<GraphicsService>())
            {
                services_[service.Type] = service;
            }
        }

        public static GraphicsTypeManager Instance
        {
            get { return instance_ ?? (instance_ = new GraphicsTypeManager()); }
        }

        /// <summary>
        /// Null for a type no service serves.
        /// </summary>
        public GraphicsService GetService(GraphicsItemType type)
        {
            GraphicsService service;
            services_.TryGetValue(type, out service);
            return service;
        }
    }
}
