/*
 * Lists four ways an anchor can be picked, numbered 0 to 3; PlainParent is 0, so it is the
 * default.
 */
namespace GraphicsLoaderModule
{
    public enum AnchorMode
    {
        PlainParent = 0,
        ByAnchorName = 1,
        AllChilrenByName = 2,
        Mixed = 3,
    }
}
