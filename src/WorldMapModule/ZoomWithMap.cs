namespace WorldMapModule
{
    /// <summary>
    /// Whether an icon keeps its screen size (Without) or grows and shrinks with the map (With).
    /// </summary>
    public enum ZoomWithMap
    {
        Without,
        With
    }
}
