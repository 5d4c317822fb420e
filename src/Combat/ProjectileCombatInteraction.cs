/*
 * Turns projectile hits reported by ProjectilesManager into combat and digging effects. Init
 * subscribes HandleProjectileHitHappened, and Dispose removes it. The handler picks single-hit or
 * multi-hit mode from allowMultiHit. In multi-hit mode it collects conflicting targets for
 * ApplyMultiHit, which pushes them and raises attack and hit events. In single-hit mode it passes
 * each playmate hit to ApplySingleHit. Voxel hits can dig in either mode, and a shot with no
 * player hit is reported as a miss for the local player.
 */
namespace Combat
{
    using System.Collections.Generic;
    using System.Linq;
    using SolleTo.Infrastructure;
    using InventoryModule;
    using ProjectilesModule;
    using UnityEngine;
    using PlayerModule;
    using CraftyVoxelEngine;

    public class ProjectileCombatInteraction : SharedObject
    {
        #region INJECT
        private CombatInteraction combatInteraction_;
        private PlayerModelsHolder playerModelsHolder_;
        private ProjectilesManager projectilesManager_;
        private VoxelInteraction voxelInteraction_;
        #endregion

        public override void Dispose()
        {
            projectilesManager_.ProjectileHitHappened -= HandleProjectileHitHappened;
        }

        public override void Init()
        {
            GetSharedObject(out playerModelsHolder_);
            GetSharedObject(out voxelInteraction_);
            GetSharedObject(out combatInteraction_);
            GetSharedObject(out projectilesManager_);
            projectilesManager_.ProjectileHitHappened += HandleProjectileHitHappened;
        }

        #region CALLBACK

        private void ApplyMultiHit(PlayerModel sender, string[] targets)
        {
            var succeful_hit = false;
            // A sender in a safe zone affects no one and raises no attack event.
            if (sender.conflictStatus.InSafeZone) return;
            // Push direction is the sender's facing, found by applying its Euler rotation to
            // forward.
            Vector3 direction = Quaternion.Euler(sender.Rotation) * Vector3.forward;

            for (int i = 0; i < targets.Length; i++)
            {
                PlayerModel target_player;
                playerModelsHolder_.Models.TryGetValue(targets[i], out target_player);
                // Unknown ids and targets not in conflict with the sender are skipped here, but
                // they stay in the targets array sent with the hit event.
                if (target_player == null) continue;
                if (!target_player.conflictStatus.InConflictWith(sender)) continue;

                succeful_hit = true;
                float repulsion_force = combatInteraction_.ArtikulData.hit_repulsion_force;
                target_player.InvokePushPlayer(direction, repulsion_force, combatInteraction_.ArtikulData.ranged);
                target_player.combat.attackedMyPlayerMoment = UnityEvent.time;
            }

            // The attack event fires for the local player even when no target was hit.
            if (sender.IsMyPlayer)
            {
                combatInteraction_.InvokeMyPlayerAttack();
            }

            if (succeful_hit)
            {
                // multiHit is true when allowMultiHit equals 1 or there are several targets, so
                // allowMultiHit 2 with one target leaves it false.
                HitEventArgs hitArgs = (PlayerContentMap.PlayerEntity.allowMultiHit == 1 || targets.Length > 1) ? new HitEventArgs
                {
                    sender = sender,
                    targets = targets,
                    direction = direction,
                    multiHit = true,
                } : new HitEventArgs
                {
                    sender = sender,
                    targets = targets,
                    direction = direction,
                };
                combatInteraction_.InvokeMyPlayerHitEnemy(hitArgs);
                
            }

        }
        #endregion
        private void Miss(PlayerModel sender)
        {
            if (!sender.IsMyPlayer) return;
            combatInteraction_.InvokeMyPlayerMissed();
        }
        private void HandleProjectileHitHappened(PlayerModel sender, IList<ProjectileRaycastHit> hits)
        {
            bool hit = false;
            // Any allowMultiHit above zero selects multi-hit mode.
            bool allow_multi_hit = PlayerContentMap.PlayerEntity.allowMultiHit > 0;
            if (allow_multi_hit)
            {
                List<string> player_targets = new List<string>();
                for (int i = 0; i < hits.Count; i++)
                {
                    var raise_hit = hits[i];
                    if (raise_hit.targetType == ProjectileTargetType.Playmate && raise_hit.actor.conflictStatus.InConflictWith(sender))
                    {
                        player_targets.Add(raise_hit.actor.persId);
                        hit = true;
                    }
                }
                // Runs even with an empty array, so the local player's attack event still fires
                // before Miss.
                ApplyMultiHit(sender, player_targets.ToArray());
            }
            for (int i = 0; i < hits.Count; i++)
            {
                var raise_hit = hits[i];
                // In single-hit mode every playmate hit counts as a hit, with no conflict check in
                // this loop.
                if (raise_hit.targetType == ProjectileTargetType.Playmate && !allow_multi_hit)
                {
                    hit = true;
                    combatInteraction_.ApplySingleHit(raise_hit.actor.persId);
                }
                else if (raise_hit.targetType == ProjectileTargetType.Voxel && voxelInteraction_.logic.CanDig(raise_hit.ranged))
                {
                    if (raise_hit.voxelKey != null) {
                        var artikul = combatInteraction_.ArtikulData;
                        // Only an artikul whose type_id is 3 or 4 damages voxels.
                        if (artikul.type_id == 3 || artikul.type_id == 4)
                        {
                            voxelInteraction_.controller.HitVoxel(raise_hit.voxelKey.Value);
                        }
                    }
                    
                }
            }
            // hit tracks player hits only, so voxel hits alone still lead to a miss.
            if (!hit) Miss(sender);
        }
    }
}
