/*
 * Modes for loading missing files, where None is 0 and the default.
 */
namespace StreamingAssetsModule
{
    public enum MissingFilesLoaderMode
    {
        None,
        AllBeforeIsland,
        AllBeforePrime,
        Background,
    }
}
