namespace ProjectilesModule
{
    public enum ProjectileType
    {
        Instant,
        Bullet,
        Grenade,
    }

    /// <summary>
    /// Undefined is 0, so an unset target type reads as Undefined.
    /// </summary>
    public enum ProjectileTargetType
    {
        Undefined,
        Playmate,
        Voxel,
        Sky,
        Item,
        Physic,
    }
}
