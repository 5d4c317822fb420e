/*
 * Abstracts creating a LoadGraphicsItemTask from a GraphicsItemController and an artikul id.
 */
namespace GraphicsLoaderModule
{
    public interface ILoadGraphicsTaskFabric
    {
        LoadGraphicsItemTask Create(GraphicsItemController item, int artikulId);
    }
}
