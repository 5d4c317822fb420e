namespace WorldMapModule
{
    /// <summary>
    /// The world map's scroll view, which the spring zoom keeps within bounds.
    /// </summary>
    public class UIScrollViewExtended : UIScrollView
    {
    }
}
