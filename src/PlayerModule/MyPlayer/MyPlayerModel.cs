namespace PlayerModule.MyPlayer
{
    using System;
    using ExperienceModule;
    using InventoryModule;
    using MyPlayerInput;
    using SolleTo.Infrastructure;
    using UnityEngine;

    /// <summary>
    /// The local player: its PlayerModel, with the weapon state and the level the experience sync
    /// gives, its money, and what the input asks of it. UiAction is the action the controls ask
    /// for (0 none, 1 attack, 4 reload); LookingAtEnemy is set by the aim probe. MovedShiftDistance
    /// fires each time the player has moved ShiftDistance since the last time it fired.
    /// </summary>
    public class MyPlayerModel : SharedObject
    {
        private const float ShiftDistance = 0.5f;

        public readonly PlayerModel model;

        public bool Enable = true;

        public MyPlayerInputModel input;

        private UnityEvent unityEvent_;
        private Vector3 shiftPosition_;

        public event Action MovedShiftDistance;

        public readonly PlayerMoneyModel money = new PlayerMoneyModel();

        public int UiAction;

        public bool LookingAtEnemy;

        /// <summary>
        /// The enemy the aim rests on while LookingAtEnemy, else null.
        /// </summary>
        public string LookingAtPersId;

        /// <summary>
        /// Whether the device may kill the player; the combat managers leave that to the server.
        /// </summary>
        public bool CanDie = true;

        /// <summary>
        /// The share the speed stat adds to the move speed (0.2 for 20 percent).
        /// </summary>
        public float speedBoost;

        /// <summary>
        /// Why the player last died.
        /// </summary>
        public DeathReason DeathReason;

        /// <summary>
        /// Raised when the player becomes ready for a match's battle, or stops being ready.
        /// </summary>
        public event Action IsReadyChanged;

        private bool isReady_;

        public bool IsReady
        {
            get { return isReady_; }
            set
            {
                if (isReady_ == value)
                    return;
                isReady_ = value;
                IsReadyChanged.SafeInvoke();
            }
        }

        public bool IsRangedWeapon
        {
            get { return model.weapon.IsRanged; }
        }

        private ExpLevelSyncModel expLevel_;
        private bool died_;

        public MyPlayerModel()
        {
            model = new PlayerModel(PlayerType.Player, true);
            model.weapon = new MyPlayerWeaponModel();
        }

        /// <summary>
        /// Until the sync names the selected artikul, the player holds the bare hand.
        /// </summary>
        public override void OnDataLoaded()
        {
            if (model.SelectedArtikul == 0)
            {
                model.SelectedArtikul = InventoryContentMap.CraftSettings.handArtikul.Id;
            }
            SyncModelsManager.Get(out expLevel_);
            expLevel_.LevelSynchronized += HandleLevelSynchronized;
            model.Died += HandleDied;
            GetSharedObject(out input);
            GetSharedObject(out unityEvent_);
            unityEvent_.Subscribe(UnityEventType.Update, CheckShift);
        }

        public override void Dispose()
        {
            expLevel_.LevelSynchronized -= HandleLevelSynchronized;
            model.Died -= HandleDied;
            unityEvent_.Unsubscribe(UnityEventType.Update, CheckShift);
        }

        private void CheckShift()
        {
            if (Vector3.Distance(model.Position, shiftPosition_) >= ShiftDistance)
            {
                shiftPosition_ = model.Position;
                MovedShiftDistance.SafeInvoke();
            }
        }

        /// <summary>
        /// A level that rises is reported (StatisticsTimeline.LevelUp) with the new level.
        /// </summary>
        private void HandleLevelSynchronized()
        {
            var rose = model.experience.Level > 0 && expLevel_.Level > model.experience.Level;
            model.experience.Level = expLevel_.Level;
            if (rose)
            {
                Statistics.Report(StatisticsModule.StatisticsTimeline.LevelUp, "PLAYER_LEVEL", expLevel_.Level.ToString());
            }
        }

        /// <summary>
        /// The first death of the game is reported (StatisticsTimeline.FirstDeath) with the level, the
        /// reason and the killer mob.
        /// </summary>
        private void HandleDied()
        {
            if (died_)
            {
                return;
            }
            died_ = true;
            var killer = model.AttackerId != null ? model.AttackerId.mob as MobsModule.MobModel : null;
            StatisticsData.values["PLAYER_LEVEL"] = () => model.experience.Level.ToString();
            StatisticsData.values["DEATH_REASON"] = () => DeathReason.ToString();
            StatisticsData.values["KILLER_MOB_ID"] = () => killer != null ? killer.id.ToString() : "0";
            Statistics.Report(StatisticsModule.StatisticsTimeline.FirstDeath);
        }
    }
}
