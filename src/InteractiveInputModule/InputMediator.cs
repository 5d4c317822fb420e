/*
 * Turns input events into the single player action stored on the shared InteractiveInputModel.
 * Entries from content are sorted by LogicPriority. ProcessInput narrows them by the caller's
 * action filter, wraps each in an instance and reports the first one that every registered
 * validator accepts, so the smallest priority value wins. Hold-type instances stay in a list that
 * each FixedUpdate re-validates, reporting the first still-valid one or Idle, until they are
 * released. skipUpdate_ links the two paths: a report made with skipUpdate set makes the next tick
 * return at once.
 */
using System.Collections.Generic;
using SolleTo.Infrastructure;
using SolleTo.Utils;
using UnityEngine;

namespace InteractiveInputModule
{
    public class InputMediator : SharedObject
    {
        /// <summary>
        /// Instances created for HoldInstant or HoldDelay sources; each stays here, re-validated
        /// every tick, until its released flag is set.
        /// </summary>
        protected List<InteractiveInputInstance> holdInstances;
        protected InteractiveInputModel model;
        private List<PlayerInteractiveEntries> allEntries_;
        private List<PlayerInteractiveEntries> applicableEntries_;

        private InputModel inputModel_;

        private UnityEvent unityEvent_;

        private List<InputValidator> validators_;

        /// <summary>
        /// Set by Report; when true, the next UnityUpdate clears it and skips that tick.
        /// </summary>
        private bool skipUpdate_;

        public void AddValidator(InputValidator validator)
        {
            validators_.Add(validator);
        }

        public override void Dispose()
        {
            if (unityEvent_ != null)
            {
                unityEvent_.Unsubscribe(UnityEventType.FixedUpdate, UnityUpdate);
            }
        }

        public override void Init()
        {
            validators_ = new List<InputValidator>();
        }

        public override void OnDataLoaded()
        {
            // Without content data the method stops before creating lists or subscribing to
            // FixedUpdate, so holdInstances stays null and Dispose has nothing to unsubscribe.
            if (InteractiveInputContentMap.PlayerInteractive == null)
            {
                Exc.Report(Exc.Type.InputModuleException_DataNotFound, null, this, "PlayerInteractive");
                return;
            }

            holdInstances = new List<InteractiveInputInstance>();
            applicableEntries_ = new List<PlayerInteractiveEntries>();
            GetSharedObject<InputModel>(out inputModel_);
            GetSharedObject<InteractiveInputModel>(out model);
            GetSharedObject<UnityEvent>(out unityEvent_);
            unityEvent_.Subscribe(UnityEventType.FixedUpdate, UnityUpdate);

            allEntries_ = new List<PlayerInteractiveEntries>();
            foreach (PlayerInteractiveEntries entry in InteractiveInputContentMap.PlayerInteractive.Values)
            {
                allEntries_.Add(entry);
                // The enum fields are turned into flags once here, so validators test bools on
                // every check.
                entry.inCreativeModeOnly = entry.EditorMode == PlayerInteractiveData.EditorMode.Yes;
                entry.inCombatOnly = entry.PvpMode == PlayerInteractiveData.PvpMode.Yes;
                entry.rangedOnly = entry.InHand == PlayerInteractiveData.InHand.Weapon;
                entry.meleeOnly = entry.InHand == PlayerInteractiveData.InHand.Melee;
                entry.voxelOnly = entry.InHand == PlayerInteractiveData.InHand.Voxel;
                entry.holdInstant = entry.Action == PlayerInteractiveData.HoldType.HoldInstant;
                entry.holdDelay = entry.Action == PlayerInteractiveData.HoldType.HoldDelay;
            }

            // Ascending order puts the smallest LogicPriority first, and that entry is the one
            // reported when several pass. List.Sort is unstable, so entries with equal priority
            // have no fixed order.
            allEntries_.Sort((a, b) => a.LogicPriority.CompareTo(b.LogicPriority));
        }

        public override void OnReset()
        {
            // Each held instance whose source still has an input instance is marked released
            // through it before the list is emptied.
            foreach (InteractiveInputInstance instance in holdInstances)
            {
                if (instance.source != null && instance.source.inputInstance != null)
                {
                    instance.MarkReleased(instance.source.inputInstance);
                }
            }

            holdInstances.Clear();
        }

        public void ProcessButton(int holdType, params InputPlayerAction[] playerActionsFilter)
        {
            ProcessInput(new InputSource(null, PlayerInteractiveData.Source.Button, holdType, playerActionsFilter));
        }

        public void ProcessButton(InputInstance inputInstance, int holdType, params InputPlayerAction[] playerActionsFilter)
        {
            ProcessInput(new InputSource(inputInstance, PlayerInteractiveData.Source.Button, holdType, playerActionsFilter));
        }

        public virtual void ProcessInput(InputSource source)
        {
            if (source.inputInstance == null)
            {
                // Report reads CurrentPosition from this instance, so it must be set before any
                // entry is reported; the ProcessButton overload without an instance relies on this
                // fallback.
                source.inputInstance = inputModel_.CurrentInstance;
            }
            FilterEntriesByAction(source);
            bool reported = false;
            for (int i = 0; i < applicableEntries_.Count; i++)
            {
                PlayerInteractiveEntries entry = applicableEntries_[i];
                InteractiveInputInstance instance = HandleStartHoldOrClick(source, entry);
                // The loop continues after the first report so every applicable hold entry still
                // gets an instance registered. Only one entry, the earliest in priority order, is
                // reported per call.
                if (!reported && instance != null && Validate(instance))
                {
                    reported = true;
                    Report(instance, true);
                }
            }

            // applicableEntries_ is a reused buffer and must be empty for the next call.
            applicableEntries_.Clear();
            source.virgin = false;
        }

        public void ProcessScreen(InputInstance inputInstance, int holdType, params InputPlayerAction[] playerActionsFilter)
        {
            ProcessInput(new InputSource(inputInstance, PlayerInteractiveData.Source.Screen, holdType, playerActionsFilter));
        }

        public void RemoveValidator(InputValidator validator)
        {
            // Delegates built from the same method and target compare equal, so passing a method
            // group removes the one added earlier; only the first match is removed.
            if (validators_.Contains(validator))
            {
                validators_.Remove(validator);
            }
        }

        protected virtual void Report(InteractiveInputInstance instance, bool skipUpdate)
        {
            skipUpdate_ = skipUpdate;
            instance.reported = true;
            model.screenPosition = instance.source.inputInstance.CurrentPosition;
            model.position = instance.source.position;
            // The model's setter dispatches only when the action differs, so reporting the same
            // action again raises no event.
            model.InputAction = (InputPlayerAction)instance.entry.PlayerAction;
        }

        protected virtual void UnityUpdate()
        {
            if (skipUpdate_)
            {
                skipUpdate_ = false;
                return;
            }
            // First pass: re-validate every hold. A failing instance that had been reported gets
            // one closing report through TryReportStop, with skipUpdate false.
            for (int i = 0; i < holdInstances.Count; i++)
            {
                InteractiveInputInstance instance = holdInstances[i];
                instance.valid = Validate(instance);
                if (instance.valid)
                {
                    instance.reportPending = true;
                    continue;
                }
                TryReportStop(instance);
            }

            bool reported = false;
            // Second pass: the first passing instance in list order is reported. Because Report is
            // called with true, the following tick returns early.
            for (int i = 0; i < holdInstances.Count; i++)
            {
                InteractiveInputInstance instance = holdInstances[i];
                if (!instance.reportPending)
                {
                    continue;
                }

                instance.reportPending = false;

                if (instance.valid)
                {
                    if (!reported)
                    {
                        reported = true;
                        Report(instance, true);
                    }
                }
            }

            if (!reported)
            {
                // When no hold instance is valid, including when the list is empty, the action
                // falls back to Idle.
                model.InputAction = InputPlayerAction.Idle;
            }

            // HandleInstanceHoldEnd gives IterateAndRemove each instance's released flag. This
            // runs after reporting, so an instance released since the last tick is validated once
            // more first.
            holdInstances.IterateAndRemove(HandleInstanceHoldEnd);
        }

        private bool HandleInstanceHoldEnd(InteractiveInputInstance instance)
        {
            return instance.released;
        }

        protected virtual bool Validate(InteractiveInputInstance instance)
        {
            InputValidator validator;
            return Validate(instance, out validator);
        }

        /// <summary>
        /// Validators run in registration order and stop at the first that returns false, which is
        /// left in validator; with no validators every instance is valid.
        /// </summary>
        protected virtual bool Validate(InteractiveInputInstance instance, out InputValidator validator)
        {
            validator = null;
            for (int i = 0; i < validators_.Count; i++)
            {
                validator = validators_[i];
                bool result = validator(instance.source, instance.entry);
                if (!result)
                {
                    return false;
                }
            }

            return true;
        }

        private void FilterEntriesByAction(InputSource source)
        {
            for (int i = 0; i < allEntries_.Count; i++)
            {
                PlayerInteractiveEntries entry = allEntries_[i];
                // A null or empty filter accepts every entry. Otherwise the break keeps an entry
                // from being added twice when the filter lists its action more than once. Example:
                // a filter of Attack, Build, Dig keeps only the entries for those three actions,
                // still in priority order.
                if (source.playerActions == null || source.playerActions.Length == 0)
                {
                    applicableEntries_.Add(entry);
                    continue;
                }

                for (int j = 0; j < source.playerActions.Length; j++)
                {
                    InputPlayerAction playerAction = source.playerActions[j];
                    if (entry.PlayerAction == (int)playerAction)
                    {
                        applicableEntries_.Add(entry);
                        break;
                    }
                }
            }
        }

        private InteractiveInputInstance HandleStartHoldOrClick(InputSource source, PlayerInteractiveEntries entry)
        {
            InteractiveInputInstance result = new InteractiveInputInstance {source = source, entry = entry};
            // Click sources give a one-shot instance that is not kept. Hold sources are kept and
            // hooked to the input's release event, once per applicable entry.
            if ((source.holdType == PlayerInteractiveData.HoldType.HoldInstant)
                || (source.holdType == PlayerInteractiveData.HoldType.HoldDelay))
            {
                holdInstances.Add(result);
                source.inputInstance.ClickUtility.Released += result.MarkReleased;
            }

            return result;
        }

        private void TryReportStop(InteractiveInputInstance instance)
        {
            // Only an instance that was reported gets a closing report, and clearing the flag
            // makes this happen once per reported stretch.
            if (instance.reported)
            {
                Report(instance, false);
                instance.reported = false;
            }
        }
    }
}
