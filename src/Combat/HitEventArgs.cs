/*
 * Carries the data of a hit event: projectile id, trajectory, voxels, artikul id, sender, target
 * pers ids, direction and a multi-hit flag.
 */
namespace Combat
{
    using System.Collections.Generic;
    using CraftyVoxelEngine;
    using UnityEngine;
    using PlayerModule;

    public class HitEventArgs
    {
        public int projectileId;
        public Vector3[] trajectory;
        public List<VoxelKey> voxels;
        public int? artikulId;
        public bool multiHit;
        public Vector3 direction;
        public PlayerModel sender;
        public string[] targets;
    }
}
