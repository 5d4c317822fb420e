/*
 * Load state of a graphics item: Undefined is 0 and the default, then Loading is 1 and
 * Instantiated is 2.
 */
namespace GraphicsLoaderModule
{
    public enum LoadingStatus
    {
        Undefined = 0,
        Loading = 1,
        Instantiated = 2,
    }
}
