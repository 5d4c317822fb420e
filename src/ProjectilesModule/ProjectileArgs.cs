/*
 * Mutable value bundle for a shot: sender, item entry, spawn and raycast positions, direction,
 * scatter, separate actor and voxel distances, corrected spawn position, effect entry and
 * projectile count.
 */
using InventoryModule;
using UnityEngine;

namespace ProjectilesModule
{
    public struct ProjectileArgs
    {
        public PlayerModule.PlayerModel sender;
        public ArtikulsEntries artikul;

        public Vector3 spawnPosition;
        public Vector3 raycastPosition;
        public Vector3 direction;
        public float scatter;

        public float actorDistance;
        public float voxelDistance;

        public Vector3 correctSpawnPosition;
        public FxEntries projectileFx;

        public int projectilesCount;
    }
}
