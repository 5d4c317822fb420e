namespace WorldMapModule
{
    /// <summary>
    /// How the player travels to the chosen map: not at all, at once, by car, or by teleport.
    /// </summary>
    public enum MapRelocationType
    {
        None,
        Instant,
        ByCar,
        Teleport
    }
}
