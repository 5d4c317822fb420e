/*
 * Each frame, while the game option is on, picks an auto-aim point for the camera input model, or
 * clears it. The choice comes first from the actor already under the projectile target; failing
 * that, it scans the held player models for the body collider closest in angle to the camera's
 * forward ray that a raycast confirms. The calls come in order: Init creates the raycast solver,
 * OnDataLoaded fetches the shared objects and registers the option handler, the handler subscribes
 * or unsubscribes Update, and Dispose undoes all of it. The target stays null while the player is
 * dead or when the weapon disallows auto-aim in the current aiming mode.
 */
using SolleTo.Infrastructure;
using GameOptionsModule;
using InventoryModule;
using PlayerCameraModule;
using PlayerModule;
using PlayerModule.MyPlayer;
using ProjectilesModule;
using RaycastModule;
using RemoteData.Socket;
using UnityEngine;

namespace AutoShootModule
{
    public class AutoAimingController : SharedObject
    {
        PlayerModelsHolder playerModelsHolder_;
        MyPlayerModel myPlayerModel_;
        PlayerCameraManager cameraManager_;
        RaycastController raycastController_;
        UnityEvent unityEvent_;
        GameOptionsController gameOptionsController_;
        ProjectileRaycastResultSolver raycastResultSolver_;

        public AutoAimingController()
        {
        }

        public override void Init()
        {
            // Created in Init so that OnDataLoaded can set its Owner and IgnoreFriends before any
            // raycast uses it.
            raycastResultSolver_ = new ProjectileRaycastResultSolver();
        }

        public override void OnDataLoaded()
        {
            GetSharedObject( out playerModelsHolder_ );
            GetSharedObject( out myPlayerModel_ );
            GetSharedObject( out cameraManager_ );
            GetSharedObject( out raycastController_ );
            GetSharedObject( out unityEvent_ );
            GetSharedObject( out gameOptionsController_ );

            // Nothing is subscribed to Update yet; only a true value sent to this handler starts
            // the per-frame search.
            gameOptionsController_.AddHandler( 20, HandleOptionStateChanged );
            raycastResultSolver_.Owner = myPlayerModel_.model;
            raycastResultSolver_.IgnoreFriends = true;
        }

        public override void Dispose()
        {
            gameOptionsController_.RemoveHandler( HandleOptionStateChanged );
            // Clearing the target keeps the camera from holding a stale aim point after this
            // object is gone.
            cameraManager_.InputModel.autoAimTarget = null;
            unityEvent_.Unsubscribe(UnityEventType.Update, Update);
        }

        void Update()
        {
            cameraManager_.InputModel.autoAimTarget = myPlayerModel_.model.IsDead ? null : FindNearestPosition();
        }

        void HandleOptionStateChanged( bool optionValue )
        {
            if (optionValue)
            {
                unityEvent_.Subscribe( UnityEventType.Update, Update );
            }
            else
            {
                unityEvent_.Unsubscribe( UnityEventType.Update, Update );
                cameraManager_.InputModel.autoAimTarget = null;
            }
        }

        /// <summary>
        /// Normal aiming uses autoaiming_enable and sniper aiming (model.Aiming) uses
        /// sniper_autoaiming_enable; with no weapon there is no auto-aim.
        /// </summary>
        bool AllowAutoAiming( ArtikulsEntries artikul )
        {
            if (artikul == null)
            {
                return false;
            }

            return !myPlayerModel_.model.Aiming
                   ? artikul.autoaiming_enable
                   : artikul.sniper_autoaiming_enable;
        }

        Vector3? FindNearestPosition()
        {
            var weaponArtikul = InventoryModuleController.GetWeapon( myPlayerModel_.model.SelectedArtikul );
            if (!AllowAutoAiming( weaponArtikul ))
            {
                return null;
            }
            var cameraRay = new Ray( cameraManager_.Transform.position, cameraManager_.Transform.forward );
            // Used as a depth threshold: actors closer to the camera than my own player are not
            // aimed at.
            var distanceBtwOriginAndPlayer = Vector3.Distance( cameraRay.origin, myPlayerModel_.model.Position );

            var prtTarget = myPlayerModel_.model.projectileTarget;
            var actorPrt = prtTarget.hit.actor;
            // Fast path: if the current projectile target is an actor farther from the camera than
            // my player and has a collider, its bounds center is used and the scan is skipped.
            var isAimingOnActor = actorPrt != null && Vector3.Distance( cameraRay.origin, actorPrt.Position ) > distanceBtwOriginAndPlayer && prtTarget.hit.collider != null;
            if (isAimingOnActor)
            {
                return prtTarget.hit.collider.bounds.center;
            }

            var cameraTargetDistance = cameraManager_.TargetDistance;
            var nearestAimTarget = (Vector3?) null;
            var optimalRange = myPlayerModel_.model.weapon.OptimalRange;
            // Starts as the allowed angle limit and is lowered by RaycastBodyColliders each time a
            // collider is accepted, so later candidates must beat the best angle so far.
            var autoAimMaxAngle = cameraManager_.InputModel.autoAimMaxAngle;

            for (var i = 0; i < playerModelsHolder_.Models.Count; ++i)
            {
                var playerModel = playerModelsHolder_.Models.ValuesList[i];

                if (!playerModel.visibility.Visible)
                {
                    continue;
                }

                if (!playerModel.conflictStatus.InConflictWithMyPlayer())
                {
                    continue;
                }

                var playerPosition = playerModel.Position;
                // Coarse reach test from the camera: with range 20 and camera target distance 3,
                // players beyond 23.5 are skipped.
                if ( (playerPosition - cameraRay.origin).magnitude > optimalRange + cameraTargetDistance + 0.5f )
                {
                    continue;
                }

                var distance = Vector3.Distance( playerPosition, myPlayerModel_.model.Position );
                // Players within 0.25 of my own position are skipped.
                if( distance < 0.25f )
                {
                    continue;
                }

                // Range is measured from my player and widened by half the body width, so range 20
                // with width 1 allows up to 20.5.
                if( distance > optimalRange + playerModel.graphics.BodyModel.width / 2 )
                {
                    continue;
                }

                // Skips players between the camera and my player, using the same depth rule as the
                // fast path.
                if( Vector3.Distance( cameraRay.origin, playerPosition ) < distanceBtwOriginAndPlayer )
                {
                    continue;
                }

                RaycastBodyColliders(playerModel, cameraRay, optimalRange + cameraTargetDistance, ref autoAimMaxAngle, ref nearestAimTarget);
            }

            return nearestAimTarget;
        }

        /// <summary>
        /// Updates minAngle and nearestAimTarget through ref only when a collider passes both the
        /// angle test and the raycast; otherwise both stay as they were.
        /// </summary>
        void RaycastBodyColliders( PlayerModel playerModel, Ray cameraRay, float distance, ref float minAngle, ref Vector3? nearestAimTarget )
        {
            var colliders = playerModel.graphics.BodyModel.colliders; 
            if (colliders == null)
            {
                return;
            }

            for (var i = 0; i < colliders.Length; ++i)
            {
                if( colliders[i] == null )
                {
                    continue;
                }

                var center = colliders[i].bounds.center;
                var ray = new Ray( cameraRay.origin, ( center - cameraRay.origin ).normalized );
                var angle = Vector3.Angle( cameraRay.direction, ray.direction );

                // Only strictly larger angles are skipped, so an equal angle that also hits
                // replaces the earlier target.
                if (angle > minAngle)
                {
                    continue;
                }
                // The args are disposed by the using block after each single collider test.
                using ( var args = new RaycastArgs( RaycastTypeMask.World ) )
                {
                    args.originType = RaycastOrigin.WorldPoint;
                    args.origin = ray.origin;
                    args.direction = ray.direction;
                    args.distance = distance;
                    args.raycastAll = true;
                    args.layerMask = LayerManager.CHARACTERS_SERVICE_LAYERS;

                    ProjectileRaycastHit hit;
                    // Accepted only when the hit reported through the solver belongs to this same
                    // player model, so a ray whose reported hit is anything else rejects the
                    // collider.
                    if (raycastController_.Raycast( args, raycastResultSolver_, out hit ) && hit.actor == playerModel)
                    {
                        minAngle = angle;
                        nearestAimTarget = center;
                    }
                }
            }
        }
	}
}
