/*
 * Callback type that takes a parent graphics item model and then a child model.
 */
namespace GraphicsLoaderModule
{
    public delegate void ConnectGraphicsItems(GraphicsItemModel parent, GraphicsItemModel child);
}
