namespace IslandModule
{
    /// <summary>
    /// The building types (building_types ids) the finder tells apart: factories craft by recipe, fuel
    /// buildings take the item itself.
    /// </summary>
    public enum BuildingType
    {
        Factory = 1,
        Fuel = 2
    }
}
