namespace ProjectilesModule
{
    public enum ProjectileType
    {
        Instant,
        Bullet,
        Grenade,
    }

    /// <summary>
    /// Undefined is 0, so an unset target type reads as Undefined, which is also Infinity: a shot
    /// that met nothing.
    /// </summary>
    public enum ProjectileTargetType
    {
        Undefined,
        Infinity = Undefined,
        Playmate,
        Voxel,
        Sky,
        Item,
        Physic,
    }
}
