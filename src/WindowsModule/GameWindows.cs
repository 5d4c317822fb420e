namespace WindowsModule
{
    /// <summary>
    /// The numbers of the windows that are known by name.
    /// </summary>
    public enum GameWindows
    {
        AccountLink,
        AccountLinkSelect,
        WorldMap,
        Inventory
    }
}
