using System;
using MyPlayerInput;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// Turns the press and release of T into events: Pressed; HoldStartedByDuration once it has
    /// been held for the click time threshold; Released; then Clicked for a press that ended
    /// before that and stayed inside the distance threshold. Time runs on the UnityEvent of the
    /// given context.
    /// </summary>
    public abstract class ClickUtility<T>
    {
        protected readonly T instance;
        protected readonly PlayerSettingsEntries model;

        private readonly UnityEvent unityEvent_;
        private float pressMoment_;
        private bool pressed_;
        private bool holdStarted_;

        protected ClickUtility(T instance, int context)
        {
            this.instance = instance;
            model = MyPlayerInputContentMap.PlayerSettings;
            Shared.Get(out unityEvent_, context);
        }

        public event Action<T> Pressed;
        public event Action<T> HoldStartedByDuration;
        public event Action<T> Released;
        public event Action<T> Clicked;

        protected abstract bool InsideThreshold { get; }

        /// <summary>
        /// Ignored while already pressed.
        /// </summary>
        public void Press()
        {
            if (pressed_)
            {
                return;
            }
            pressed_ = true;
            holdStarted_ = false;
            pressMoment_ = UnityEvent.time;
            unityEvent_.Subscribe(UnityEventType.Update, Update);
            Pressed.SafeInvoke(instance);
        }

        /// <summary>
        /// Ignored while not pressed.
        /// </summary>
        public void Release()
        {
            if (!pressed_)
            {
                return;
            }
            pressed_ = false;
            unityEvent_.Unsubscribe(UnityEventType.Update, Update);
            Released.SafeInvoke(instance);
            if (!holdStarted_ && InsideThreshold)
            {
                Clicked.SafeInvoke(instance);
            }
        }

        private void Update()
        {
            // Example: with a threshold of 0.3 s, a press at 10 s starts its hold at 10.3 s.
            if (!holdStarted_ && UnityEvent.time - pressMoment_ >= model.clickTimeTreshold)
            {
                holdStarted_ = true;
                HoldStartedByDuration.SafeInvoke(instance);
            }
        }
    }
}
