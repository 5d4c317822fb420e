namespace WorldMapModule
{
    /// <summary>
    /// Whether a closed spawn point's icon and title stay on the world map.
    /// </summary>
    public enum HideIfClosed
    {
        DoNotHide,
        Hide
    }
}
