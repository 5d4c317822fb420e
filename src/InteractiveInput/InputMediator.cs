/*
 * Routes player input to configured interactive entries and publishes the chosen action on the
 * shared InteractiveInputModel. ProcessInput narrows the priority-sorted entries by the caller's
 * action filter, turns each into an InteractiveInputInstance and reports the first one that passes
 * every registered validator. Hold and delayed-hold instances are also kept in holdInstances. The
 * FixedUpdate handler re-validates them each tick, reports at most one, and falls back to Idle
 * when none is reported. Each report sets a skip flag that makes the next FixedUpdate return
 * early, so a freshly reported action is not overwritten in the same step.
 */
using System;
using System.Collections.Generic;
using SolleTo.Infrastructure;
using SolleTo.Utils;
using CraftyVoxelEngine;
using UnityEngine;

namespace InteractiveInput
{
    public class InputMediator : SharedObject
    {
        /// <summary>
        /// Every applicable entry of a hold input lands here, whether it validated or not, and
        /// stays until its input's Released event marks it.
        /// </summary>
        protected List<InteractiveInputInstance> holdInstances;
        protected InteractiveInputModel model;
        
        /// <summary>
        /// Sorted by ascending logic_priority in OnDataLoaded, so an entry with priority 1 is tried
        /// before one with priority 5 and the first valid one wins.
        /// </summary>
        private List<PlayerInteractiveEntries> allEntries_;
        private List<PlayerInteractiveEntries> applicableEntries_;
        private InputModel inputModel_;
        private UnityEvent unityEvent_;
        private List<InputValidator> validators_;
        
        /// <summary>
        /// Set by Report; while true, the next UnityUpdate only clears it and returns.
        /// </summary>
        private bool skipUpdate_;
        
        public void AddValidator(InputValidator validator) {
            validators_.Add(validator);
        }

        public override void Dispose() {
            if (unityEvent_ != null) {
                unityEvent_.Unsubscribe(UnityEventType.FixedUpdate, UnityUpdate);
            }
        }

        public override void Init() {
            validators_ = new List<InputValidator>();
        }

        public override void OnDataLoaded() {
            // Without content the method stops before creating the lists or subscribing to
            // FixedUpdate, so UnityUpdate never runs.
            if (InteractiveInputContentMap.PlayerInteractive == null) {
                Exc.Report(3401, null, this, "PlayerInteractive", null);
                return;
            }

            holdInstances = new List<InteractiveInputInstance>();
            applicableEntries_ = new List<PlayerInteractiveEntries>();
            this.GetSharedObject(out inputModel_);
            this.GetSharedObject(out model);
            this.GetSharedObject(out unityEvent_);
            unityEvent_.Subscribe(UnityEventType.FixedUpdate, UnityUpdate);
            allEntries_ = new List<PlayerInteractiveEntries>();

            // Turns the integer fields into boolean flags once, for the validators to read. For
            // example, in_hand equal to RangedWeapon gives rangedOnly true and meleeOnly and
            // voxelOnly false.
            foreach (var c in InteractiveInputContentMap.PlayerInteractive.Values) {
                allEntries_.Add(c);
                c.inCreativeModeOnly = c.editor_mode == (int) PlayerInteractiveData.EditorMode.In;
                c.inCombatOnly = c.pvp_mode == (int) PlayerInteractiveData.PVPMode.In;
                c.rangedOnly = c.in_hand == (int) PlayerInteractiveData.InHand.RangedWeapon;
                c.meleeOnly = c.in_hand == (int) PlayerInteractiveData.InHand.MeleeWeapon;
                c.voxelOnly = c.in_hand == (int) PlayerInteractiveData.InHand.Voxel;
                c.holdInstant = c.action == (int) PlayerInteractiveData.HoldType.Hold;
                c.holdDelay = c.action == (int) PlayerInteractiveData.HoldType.HoldDelay;
            }

            allEntries_.Sort((a, b) => a.logic_priority.CompareTo(b.logic_priority));
        }

        public override void OnReset() {
            foreach (var inst in holdInstances) {
                if (inst.source != null && inst.source.inputInstance != null) {
                    inst.MarkReleased(inst.source.inputInstance);
                }
            }

            holdInstances.Clear();
        }

        public void ProcessButton(int holdType, params InputPlayerAction[] playerActionsFilter) {
            var source = new InputSource(null, (int) PlayerInteractiveData.Source.Button, holdType, playerActionsFilter);
            ProcessInput(source);
        }

        public void ProcessButton(InputInstance inputInstance, int holdType, params InputPlayerAction[] playerActionsFilter) {
            var source = new InputSource(inputInstance, (int) PlayerInteractiveData.Source.Button, holdType, playerActionsFilter);
            ProcessInput(source);
        }

        public virtual void ProcessInput(InputSource source) {
            // Hold instances subscribe to source.inputInstance.ClickUtility.Released, so a source
            // without an instance borrows the input model's current one.
            if (source.inputInstance == null) {
                source.inputInstance = inputModel_.CurrentInstance;
            }

            FilterEntriesByAction(source);

            bool processed = false;

            // Instances are still created for entries after the winner, so a hold input registers
            // every applicable entry for later re-validation. Only the first valid entry in
            // priority order is reported now.
            for (int i = 0; i < applicableEntries_.Count; i++) {
                var entry = applicableEntries_[i];
                var instance = HandleStartHoldOrClick(source, entry);
                if (processed) continue;
                if (instance == null) continue;
                
                if (Validate(instance)) {
                    processed = true;
                    Report(instance, true);
                }
            }

            applicableEntries_.Clear();
            // Marks the source as already processed. ValidateWear checks this flag, so its error
            // is raised in this first pass and not in later hold re-validations.
            source.virgin = false;
        }

        public void ProcessScreen(InputInstance inputInstance, int holdType, params InputPlayerAction[] playerActionsFilter) {
            var source = new InputSource(inputInstance, (int) PlayerInteractiveData.Source.Screen, holdType, playerActionsFilter);
            ProcessInput(source);
        }

        public void RemoveValidator(InputValidator validator) {
            // Delegates built from the same method on the same object compare equal, so a new
            // method-group delegate removes the one added earlier.
            if (validators_.Contains(validator)) {
                validators_.Remove(validator);
            }
        }

        protected virtual void Report(InteractiveInputInstance instance, bool skipUpdate) {
            skipUpdate_ = skipUpdate;
            instance.reported = true;
        
            model.screenPosition = instance.source.inputInstance.CurrentPosition;
            model.position = instance.source.position;
            model.InputAction = (InputPlayerAction) instance.entry.player_action;
        }

        protected virtual void UnityUpdate() {
            if (skipUpdate_) {
                skipUpdate_ = false;
                return;
            }

            // The first pass re-validates every hold: valid ones are flagged pending, and invalid
            // ones that had been reported get a stop report.
            for (int i = 0; i < holdInstances.Count; i++) {
                var inst = holdInstances[i];
                inst.valid = Validate(inst);
                if (inst.valid) {
                    inst.reportPending = true;
                }
                else {
                    TryReportStop(inst);
                }
            }

            bool processed = false;
            // Reports only the first valid pending hold in list order and clears the pending flag
            // on the rest. Because Report passes true, the following FixedUpdate is skipped while
            // a hold keeps being reported.
            for (int i = 0; i < holdInstances.Count; i++) {
                var inst = holdInstances[i];
                if (!inst.reportPending || !inst.valid) continue;

                inst.reportPending = false;
                
                if (processed) continue;
                
                processed = true;
                Report(inst, true);
            }

            if (!processed) {
                model.InputAction = InputPlayerAction.Idle;
            }

            // HandleInstanceHoldEnd answers with each instance's released flag, which MarkReleased
            // sets when its input fires Released.
            holdInstances.IterateAndRemove(HandleInstanceHoldEnd);
        }

        private bool HandleInstanceHoldEnd(InteractiveInputInstance instance) {
            return instance.released;
        }

        protected virtual bool Validate(InteractiveInputInstance instance) {
            InputValidator validator;
            return Validate(instance, out validator);
        }

        /// <summary>
        /// Stops at the first validator that returns false, and validator then holds that one. With
        /// no validators the result is true and validator stays null.
        /// </summary>
        protected virtual bool Validate(InteractiveInputInstance instance, out InputValidator validator) {
            validator = null;
            
            for (int i = 0; i < validators_.Count; i++) {
                validator = validators_[i];
                bool state = validator(instance.source, instance.entry);
                if (!state) return false;
            }

            return true;
        }

        private void FilterEntriesByAction(InputSource source) {
            for (var index = 0; index < allEntries_.Count; index++) {
                var e = allEntries_[index];
                // A null or empty filter admits every entry. Otherwise an entry is added once if
                // its player_action equals any filter action, and the sorted order is kept.
                if (source.playerActions == null || source.playerActions.Length == 0) {
                    applicableEntries_.Add(e);
                    continue;
                }

                for (int i = 0; i < source.playerActions.Length; i++) {
                    var playerAction = source.playerActions[i];
                    if (e.player_action != (int) playerAction) continue;
                    applicableEntries_.Add(e);
                    break;
                }
            }
        }

        private InteractiveInputInstance HandleStartHoldOrClick(InputSource source, PlayerInteractiveEntries entry) {
            var instance = new InteractiveInputInstance {
                source = source,
                entry = entry
            };

            if (source.holdType == (int) PlayerInteractiveData.HoldType.Hold ||
                source.holdType == (int) PlayerInteractiveData.HoldType.HoldDelay) {
                holdInstances.Add(instance);
                source.inputInstance.ClickUtility.Released += instance.MarkReleased;
            }

            return instance;
        }

        private void TryReportStop(InteractiveInputInstance instance) {
            // Only reported instances get a stop report, and clearing reported prevents a second
            // one on the next invalid tick.
            if (!instance.reported) return;
            
            Report(instance, false);
            instance.reported = false;
        }
    }
}
