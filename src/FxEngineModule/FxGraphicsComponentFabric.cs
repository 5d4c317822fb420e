/*
 * Lets the loader attach an FxGraphicsComponent only to items whose model service is an
 * FxGraphicsService or any subclass of it.
 */
using GraphicsLoaderModule;
using UnityEngine;

namespace FxEngineModule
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
