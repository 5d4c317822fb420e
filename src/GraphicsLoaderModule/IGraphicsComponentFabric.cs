/*
 * Factory contract in which CheckEligible tests a controller and Create returns a new
 * IGraphicsComponent.
 */
namespace GraphicsLoaderModule
{
    public interface IGraphicsComponentFabric
    {
        bool CheckEligible(GraphicsItemController controller);

        IGraphicsComponent Create();
    }
}
