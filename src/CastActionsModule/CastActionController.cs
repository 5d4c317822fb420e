/*
 * Base class for one kind of cast, picked by TargetType. Init stores the entry and target,
 * registers the entry as the player's cast action and subscribes to the player model. After that,
 * any result other than CAST, the player's death or an interrupting action raises OnInterrupt
 * once. Dispose unsubscribes and drops the OnInterrupt handlers, so Init must run before Dispose,
 * and a disposed controller stays interrupted.
 */
using System;
using PlayerModule;
using PlayerModule.MyPlayer;

namespace CastActionsModule
{
    public abstract class CastActionController : IDisposable
    {
        protected CastActionsEntries entry_;
        protected int targetId_;
        protected MyPlayerModel myPlayerModel_;
        /// <summary>
        /// Set by the first Interrupt or by Dispose and never reset, so each instance raises
        /// OnInterrupt at most once.
        /// </summary>
        private bool interrupted_;
        public event Action OnInterrupt;
        public bool Interrupted
        {
            get { return interrupted_; }
        }

        public abstract CastTargetType TargetType { get; }

        public virtual string Title
        {
            get { return string.Empty; }
        }

        public virtual void Init(CastActionsEntries entry, int targetId)
        {
            entry_ = entry;
            targetId_ = targetId;
            Shared.Get(out myPlayerModel_);
            myPlayerModel_.model.ResultAction += HandleResultAction;
            myPlayerModel_.model.Died += Interrupt;
            myPlayerModel_.model.InterruptingAction += Interrupt;
            myPlayerModel_.model.SetCastAction(entry.Id);
        }

        public abstract void BeginAction();

        public virtual void Dispose()
        {
            interrupted_ = true;
            if (myPlayerModel_.model != null)
            {
                myPlayerModel_.model.ResultAction -= HandleResultAction;
                myPlayerModel_.model.Died -= Interrupt;
                myPlayerModel_.model.InterruptingAction -= Interrupt;
            }
            OnInterrupt = null;
        }

        public void Interrupt()
        {
            if (!interrupted_)
            {
                interrupted_ = true;
                OnInterrupt.SafeInvoke();
            }
        }

        private void HandleResultAction(PlayerActionArgs args)
        {
            if (args.resultAction != GlobalVars.WillType.CAST)
            {
                Interrupt();
            }
        }
    }
}
