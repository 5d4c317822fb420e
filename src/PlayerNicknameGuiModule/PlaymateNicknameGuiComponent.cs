/*
 * Drives the nameplate of a player other than the local one. Init builds a
 * PlayerNicknameController and feeds its model from player events: health, level, side, game mode,
 * visibility, death and graphics loading. A LateUpdate subscription follows the player's position
 * every frame and then calls the controller. Side or game mode changes recompute the nameplate
 * entry and mark both text and values dirty, so the view redraws. A death triggers Dispose, which
 * removes most handlers and disposes the controller. Init and Dispose both do nothing for the
 * local player.
 */
using SolleTo.Infrastructure;
using GuiElementsModule;
using PlayerModule;
using PlayerModule.MyPlayer;
using UnityEngine;
using System;
using PrimeModule;
using PlayerModule.Playmate;

namespace PlayerNicknameGuiModule
{

    public class PlaymateNicknameGuiComponent : PlayerGraphicsComponent
    {
        private PrimeModel primeModel_;
        private MyPlayerModel myplayerModel_;
        private PlayerNicknameController controller_;
        private UnityEvent unityEvent_;

        private Vector3 positionVelocity_;
        /// <summary>
        /// Smoothing time in seconds passed to SmoothDamp in Update; the smaller it is, the sooner
        /// the nameplate reaches its anchor.
        /// </summary>
        private float positionSmoothTime_ = 0.01f;

        public PlaymateNicknameGuiComponent()
        {
        }

        public override void Dispose()
        {
            // Mirrors the early return in Init: the local player never subscribed, so there is
            // nothing to remove. For an NPC, removing HealthChanged and LevelChanged handlers that
            // were never added is a no-op for C# events.
            if (playerModel_.IsMyPlayer)
                return;

            if (null != primeModel_)
            {
                primeModel_.GameModeChanged -= UpdateNameplateEntry;
            }
            if (null != myplayerModel_.model)
            {
                myplayerModel_.model.SideChanged -= UpdateNameplateEntry;
            }
            playerModel_.SideChanged -= UpdateNameplateEntry;
            playerModel_.Died -= HandleDied;
            playerModel_.visibility.VisibleChanged -= HandleVisibleChanged;
            playerModel_.HealthChanged -= HandleHealthChanged;
            playerModel_.experience.LevelChanged -= HandleLevelChanged;
            playerModel_.visual.ForceEnableFullNicknameChanged -= HandleForceEnableFullNicknameChanged;
            unityEvent_.Unsubscribe(UnityEventType.LateUpdate, Update);
            graphics_.EnabledChanged -= HandleVisibleChanged;

            controller_.Dispose();
        }

        public override void Init()
        {
            base.Init();
            if (playerModel_.IsMyPlayer)
                return;

            controller_ = new PlayerNicknameController();
            // Health and level are tracked only for non-NPC players, including those with no mob
            // at all. The two direct calls seed the model with the current values before any event
            // arrives.
            if (null == playerModel_.mob || !playerModel_.mob.IsNPC)
            {
                playerModel_.HealthChanged += HandleHealthChanged;
                playerModel_.experience.LevelChanged += HandleLevelChanged;
                HandleLevelChanged(0);
                HandleHealthChanged(new HealthChangedArgs());
            }

            Shared.Get(out myplayerModel_);
            Shared.Get(out unityEvent_, playerModel_.SharedContext);
            Shared.Get(out primeModel_, SharedType.PerServer);

            // Update writes a point near the feet into slot 0 and the nameplate point into slot 1,
            // so the array must exist before the LateUpdate subscription below.
            controller_.model.raycastPositions = new Vector3[2];
            controller_.model.Nickname = playerModel_.nickname;
            // Stays hidden until Update sees a graphics instance.
            controller_.model.VisibleByKnownPosition = false;

            primeModel_.GameModeChanged += UpdateNameplateEntry;
            playerModel_.SideChanged += UpdateNameplateEntry;
            myplayerModel_.model.SideChanged += UpdateNameplateEntry;
            playerModel_.visibility.VisibleChanged += HandleVisibleChanged;
            playerModel_.Died += HandleDied;
            playerModel_.visual.ForceEnableFullNicknameChanged += HandleForceEnableFullNicknameChanged;

            // Seeds visibility and the nameplate entry now, instead of waiting for the first
            // events.
            HandleVisibleChanged();
            UpdateNameplateEntry();

            unityEvent_.Subscribe(UnityEventType.LateUpdate, Update);
            graphics_.EnabledChanged += HandleVisibleChanged;
            graphics_.Loaded += HandleGraphicsLoaded;
            // Called once directly, so the loading status is right even if loading finished before
            // the handler was added.
            HandleGraphicsLoaded();
        }

        private void HandleDied()
        {
            Dispose();
        }

        private void HandleGraphicsLoaded()
        {
            controller_.model.VisibleByLoadingStatus = !graphics_.Loading;
        }

        private void Update()
        {
            // With no instance there is no position to follow, so the nameplate is hidden by
            // position.
            if (null == graphics_.Instance)
            {
                controller_.model.VisibleByKnownPosition = false;
            }
            else 
            {
                controller_.model.VisibleByKnownPosition = true;
                Vector3 nicknamePosition = graphics_.Instance.transform.position + new Vector3(0, playerModel_.visual.NicknameAnchorHeight, 0);
                // Eases toward a point NicknameAnchorHeight above the model's origin;
                // positionVelocity_ carries SmoothDamp's velocity from frame to frame.
                controller_.model.worldPosition = Vector3.SmoothDamp(controller_.model.worldPosition, nicknamePosition, ref positionVelocity_, positionSmoothTime_);
                controller_.model.raycastPositions[0] = graphics_.Instance.transform.position + new Vector3(0, 0.25f, 0);
                controller_.model.raycastPositions[1] = controller_.model.worldPosition;
            }
            controller_.model.InConflict = playerModel_.conflictStatus.InConflictWith(myplayerModel_.model);
            controller_.Update();
        }

        private void UpdateNameplateEntry()
        {
            controller_.model.Entry = NicknameUtils.GetNameplateEntry(playerModel_, primeModel_);
            controller_.model.dirtyText = true;
            controller_.model.dirtyValue = true;
        }

        private void HandleHealthChanged(HealthChangedArgs obj)
        {
            // The float cast keeps the division fractional: 30 of 120 gives 0.25.
            controller_.model.Health = (float)playerModel_.HealthCurrent / playerModel_.HealthMax;
            // When ArmorMax is 0 the ratio is skipped, which avoids a division by zero and leaves
            // the previous Armor value in place.
            if (playerModel_.ArmorMax > 0)
            {
                controller_.model.Armor = (float)playerModel_.ArmorCurrent / playerModel_.ArmorMax;
            }
        }

        private void HandleLevelChanged(int obj)
        {
            controller_.model.Level = playerModel_.experience.Level;
        }

        private void HandleVisibleChanged()
        {
            // Visible only when all three hold: graphics are enabled, visibility reports visible,
            // and the player is alive.
            controller_.model.VisibleByLogic = graphics_.Enabled && playerModel_.visibility.Visible && !playerModel_.IsDead;
        }

        private void HandleForceEnableFullNicknameChanged()
        {
            controller_.model.ForceFullNickNameEnable = playerModel_.visual.ForceEnableFullNickname;
        }
    }
}
