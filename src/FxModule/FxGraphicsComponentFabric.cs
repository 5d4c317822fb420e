/*
 * Creates an FxGraphicsComponent for any graphics item whose model service is an FxGraphicsService
 * or a subclass of it.
 */
using GraphicsLoaderModule;


namespace FxModule
{
    public class FxGraphicsComponentFabric : IGraphicsComponentFabric
    {
        public bool CheckEligible(GraphicsItemController controller)
        {
            return controller.Model.Service is FxGraphicsService;
        }

        public IGraphicsComponent Create()
        {
            return new FxGraphicsComponent();
        }
    }
}
