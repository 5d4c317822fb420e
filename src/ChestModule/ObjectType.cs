namespace ChestModule
{
    /// <summary>
    /// The kinds of objects a route passes between, by the finder's object type ids: a location, entered
    /// at a spawn point and crossed on foot, and a point of the world map, travelled to over the map.
    /// </summary>
    public static class ObjectType
    {
        public const int Location = FinderObjectType.START_LOCATION;
        public const int Enemy = FinderObjectType.WORLD_MAP_SPAWN_POINT;
    }
}
