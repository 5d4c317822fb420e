/*
 * Component contract whose Init receives the graphics item controller that owns it.
 */
namespace GraphicsLoaderModule
{
    public interface IGraphicsComponent
    {
        void Init(GraphicsItemController controller);
    }
}
