using PlayerModule;
using RaycastModule;

namespace ProjectilesModule
{
    /// <summary>
    /// Turns raw hits into shot targets: the owner's own body is passed through, and so are players
    /// not in conflict with the owner when friends are ignored; a voxel or any other collider stops
    /// the ray.
    /// </summary>
    public class ProjectileRaycastResultSolver : BaseRaycastResultSolver<ProjectileRaycastHit>
    {
        public PlayerModel Owner { get; set; }

        public bool IgnoreFriends { get; set; }

        protected override bool ResolveVoxelResult(ref RaycastResult hit, out ProjectileRaycastHit result, out bool breakRaycast)
        {
            result = new ProjectileRaycastHit { targetType = ProjectileTargetType.Voxel, point = hit.point, distance = hit.distance, voxelKey = hit.voxelKey };
            breakRaycast = true;
            return true;
        }

        protected override bool ResolvePhysicResult(ref RaycastResult hit, out ProjectileRaycastHit result, out bool breakRaycast)
        {
            result = new ProjectileRaycastHit { targetType = ProjectileTargetType.Physic, collider = hit.collider, point = hit.point, distance = hit.distance };
            breakRaycast = true;
            PlayerModelHolder holder = hit.collider.GetComponent<PlayerModelHolder>();
            if (holder == null)
            {
                return true;
            }
            if (holder.Model == Owner || holder.Model.IsDead || (IgnoreFriends && Owner != null && !holder.Model.conflictStatus.InConflictWith(Owner)))
            {
                breakRaycast = false;
                return false;
            }
            result.targetType = ProjectileTargetType.Playmate;
            result.actor = holder.Model;
            return true;
        }
    }
}
