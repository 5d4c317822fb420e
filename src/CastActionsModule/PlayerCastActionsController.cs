/*
 * Runs one cast at a time for the local player. TryCastAction clears any running cast, builds a
 * CastActionController for the target type, starts a timer set to the entry's duration and shows
 * the cast bar. When the timer completes, the callback gets true; an interrupt or a failed start
 * gives it false. Both outcomes end in Clear, which hides the bar, resets the model's cast state,
 * stops the timer and disposes the controller.
 */
using System;
using System.Collections.Generic;
using SolleTo.Utils;
using HudSystem;
using PlayerModule;

namespace CastActionsModule
{
    public class PlayerCastActionsController : SharedObject
    {
        public event Action CastingChanged;
        
        private bool casting_;
        public bool Casting
        {
            get { return casting_; }
            set
            {
                if (casting_ != value)
                {
                    casting_ = value;
                    // Raised only when the value changes, so repeated Clear calls do not fire it
                    // again.
                    CastingChanged.SafeInvoke();
                }
            }
        }

        private Action<bool> completeAction_;
        private Dictionary<CastTargetType, Type> types_;
        private PlayerModule.MyPlayer.MyPlayerModel myPlayerModel_;
        private UnityTimerManager unityTimerManager_;
        private PlayerModule.MyPlayer.CastBarHud castBarHud_;
        private UnityTimer timer_;
        private CastActionController current_;

        public override void Init()
        {
            this.GetSharedObject(out myPlayerModel_);
            this.GetSharedObject(out unityTimerManager_);
            types_ = new Dictionary<CastTargetType, Type>();
            // The scanned instances only supply TargetType. A later type with the same TargetType
            // replaces an earlier one, and each cast creates a fresh instance from the stored
            // type.
            var instances = AssemblyScanner.CreateInstances<CastActionController>();
            foreach (var instance in instances)
            {
                types_[instance.TargetType] = instance.GetType();
            }
        }

        public override void Dispose()
        {
            Clear();
        }

        public bool TryCastAction(int castActionId, CastTargetType targetType, int targetId, Action<bool> callback)
        {
            // Clearing first and then storing the callback lets an unknown id still report false
            // through HandleInterrupted. The overload below clears again and stores the same
            // callback.
            Clear();
            completeAction_ = callback;
            CastActionsEntries entry;
            if (CastActionsContentMap.CastActions != null
                && CastActionsContentMap.CastActions.TryGetValue(castActionId, out entry))
            {
                return TryCastAction(entry, targetType, targetId, callback);
            }

            HandleInterrupted();
            return false;
        }
        
        public bool TryCastAction(CastActionsEntries entry, CastTargetType targetType, int targetId,
            Action<bool> callback)
        {
            Clear();
            completeAction_ = callback;
            Type type;
            if (types_.TryGetValue(targetType, out type))
            {
                current_ = (CastActionController) Activator.CreateInstance(type);
                current_.Init(entry, targetId);
                // OnInterrupt is subscribed only after Init, so an interrupt raised during Init is
                // caught by this check instead and reported as a failed start.
                if (!current_.Interrupted)
                {
                    Casting = true;
                    timer_ = unityTimerManager_.SetTimer(entry.Duration, true);
                    timer_.Completed += InvokeComplete;
                    current_.OnInterrupt += HandleInterrupted;
                    current_.BeginAction();
                    if (castBarHud_ == null)
                    {
                        GuiModuleHolder.Get(out castBarHud_);
                    }
                    
                    // The bar shows the duration with the controller's Title, which is empty
                    // unless a subclass overrides it.
                    castBarHud_.ShowCast(entry.Duration, current_.Title ,true);
                    return true;
                }

                HandleInterrupted();
            }
            else
            {
                HandleInterrupted();
            }

            return false;
        }

        private void InvokeComplete()
        {
            // The callback runs before Clear because Clear sets completeAction_ to null.
            completeAction_.SafeInvoke(true);
            Clear();
        }

        private void HandleInterrupted()
        {
            completeAction_.SafeInvoke(false);
            Clear();
        }

        private void Clear()
        {
            Casting = false;
            if (castBarHud_ != null)
            {
                castBarHud_.HideCast();
            }
            
            if (myPlayerModel_.model != null)
            {
                myPlayerModel_.model.ResetCastAction();
                // Will is reset only while it is still CAST, which keeps any other state the
                // player has since moved to.
                if (myPlayerModel_.model.Will == GlobalVars.WillType.CAST)
                {
                    myPlayerModel_.model.Will = GlobalVars.WillType.NONE;
                }
            }

            // The callback is dropped before the controller is disposed. Dispose marks the
            // controller interrupted and removes its OnInterrupt handlers without raising the
            // event, so Clear never reports a second result.
            completeAction_ = null;
            if (timer_ != null)
            {
                timer_.Stop();
            }

            timer_ = null;
            if (current_ != null)
            {
                current_.Dispose();
            }

            current_ = null;
        }
    }
}
