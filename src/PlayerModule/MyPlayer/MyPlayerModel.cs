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

        private ExpLevelSyncModel expLevel_;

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
            GetSharedObject(out input);
            GetSharedObject(out unityEvent_);
            unityEvent_.Subscribe(UnityEventType.Update, CheckShift);
        }

        public override void Dispose()
        {
            expLevel_.LevelSynchronized -= HandleLevelSynchronized;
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

        private void HandleLevelSynchronized()
        {
            model.experience.Level = expLevel_.Level;
        }
    }
}
