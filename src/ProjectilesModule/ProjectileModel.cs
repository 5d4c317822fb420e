using UnityEngine;

namespace ProjectilesModule
{
    /// <summary>
    /// A projectile in flight, whose effect follows it: where it is.
    /// </summary>
    public class ProjectileModel
    {
        public Vector3 position;
    }
}
