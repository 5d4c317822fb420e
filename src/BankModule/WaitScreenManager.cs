/*
 * Shows a wait screen and closes it on its own after a number of one-second ticks, running an
 * optional callback when that happens. OnDataLoaded must run first, because it fetches the shared
 * managers and builds the screen; until then Show does nothing. Show(true) resets the counter and
 * replaces any running timer with a repeating one-second timer, and HandleTimer counts those
 * ticks. Hiding through Show(false) stops the timer and discards the callback without calling it.
 */
using System;
using SolleTo.Utils;
using NguiTools;

namespace BankModule
{
    public class WaitScreenManager : SharedObject
    {
        private UnityTimerManager unityTimerManager_;
        private PrefabsManagerNGUI prefabsManager_;
        private NguiManager nguiManager_;
        private UnityTimer timer_;
        
        private float currentTime_;
        private float closingTime_ = 10.0f;
        
        private WaitScreen waitScreen_;
        private Action callback_;

        public WaitScreenManager()
        { }

        public override void OnDataLoaded()
        {
            GetSharedObject(out unityTimerManager_);
            GetSharedObject(out prefabsManager_);
            GetSharedObject(out nguiManager_);

            waitScreen_ = new WaitScreen(prefabsManager_, nguiManager_);
        }

        public void Show(bool show, float closingTime = 10.0f, Action callback = null)
        {
            if (waitScreen_ == null)
                return;

            closingTime_ = closingTime;
            // Clearing the callback first means a hide call never keeps an older callback.
            callback_ = null;
            
            waitScreen_.Show(show);

            if (show)
            {
                callback_ = callback;
                
                currentTime_ = 0.0f;

                // Stopping any earlier timer keeps two timers from counting into the same
                // currentTime_.
                StopTimer();

                timer_ = unityTimerManager_.SetTimer(1f, true);
                timer_.repeat = true;

                timer_.Completed += HandleTimer;
            }
            else
            {
                StopTimer();
            }
        }

        private void StopTimer()
        {
            if (timer_ != null)
            {
                timer_.Stop();
                timer_.Completed -= HandleTimer;

                timer_ = null;
            }
        }

        private void HandleTimer()
        {
            if (waitScreen_ == null)
                return;

            if (!waitScreen_.Visible)
                return;

            // Each tick adds one second, so with closingTime 2.5 the screen closes on the third
            // tick, when 3 >= 2.5.
            currentTime_++;

            if (currentTime_ >= closingTime_)
            {
                // The callback runs before the hide, while the screen is still visible.
                callback_.SafeInvoke();
                Show(false);
            }
        }

        public override void Dispose()
        {
            if (waitScreen_ != null)
                waitScreen_.Dispose();

            // After this, Show and HandleTimer return early because the screen reference is null.
            waitScreen_ = null;
        }
    }
}
