/*
 * Drives an on-screen cast bar for timed actions. The constructor builds the widget in the cast
 * bar container, registers it for the INFLIGHT HUD state and prepares a paused tween. ShowCast
 * replaces any running cast: it starts a timer and fills the slider from 0 to 1 over the same
 * duration. When the timer completes, the stored callback runs and the bar hides. TryInterruptCast
 * and HideCast share the same stop path. The fields interruptable_ and onComplete_ hold the
 * settings of the most recent ShowCast.
 */
using System;
using SolleTo.Utils;
using DG.Tweening;
using HudSystem;

namespace PlayerModule.MyPlayer
{
    public class CastBarHud : HeadUpDisplay
    {
        CastBarWidgetHierarchy castBarWidgetHierarchy_;
        
        Tweener tweener_;
        UnityTimerManager unityTimerManager_;
        UnityTimer castTimer_;
        Action onComplete_;

        bool interruptable_;

        public CastBarHud()
        {
            Shared.Get<UnityTimerManager>(out unityTimerManager_, 2);
            
            prefabsManager.Load(PrefabHolders.PlayerUiPrefabHolder);
            castBarWidgetHierarchy_ = prefabsManager.InstantiateNGUIIn<CastBarWidgetHierarchy>(PrefabNamesNGUI.UICastBarWidget, nguiManager.FullArea.CastBarContainer.gameObject);
            castBarWidgetHierarchy_.Panel.depth = 902;

            hudStateSwitcher.Register(HudState.INFLIGHT, castBarWidgetHierarchy_);

            SetupTween(1f);
        }
        
        /// <summary>
        /// The tween is built with auto-kill off, so finishing does not free it; it has to be
        /// killed here.
        /// </summary>
        public override void Dispose()
        {
            if (tweener_ != null)
            {
                tweener_.Kill();
            }
            
            base.Dispose();
        }

        public override void Resubscribe()
        {
            castBarWidgetHierarchy_.Widget.gameObject.SetActive(false);
        }

        public void ShowCast(float duration = 0, string title = "", bool interruptable = true, Action onComplete = null)
        {
            interruptable_ = interruptable;
            onComplete_ = onComplete;
            
            castBarWidgetHierarchy_.Widget.gameObject.SetActive(true);

            // Detaches the previous cast's timer so its completion cannot trigger the new cast's
            // callback.
            StopTimer();

            // With duration 0 or less, the widget is shown but no timer or tween starts, so it
            // stays up until HideCast.
            if (duration > 0)
            {
                castBarWidgetHierarchy_.Label.text = title;
            
                castTimer_ = unityTimerManager_.SetTimer(duration, true);
                castTimer_.Completed += HandleCastSucceeded;
                
                SetupTween(duration);

                // Resets the slider to empty before rewinding so the bar always fills from the
                // left.
                castBarWidgetHierarchy_.Slider.value = 0;
                tweener_.Rewind();
                tweener_.PlayForward();
            }
        }

        public void TryInterruptCast(bool hard = false)
        {
            // A hard interrupt overrides a non-interruptable cast.
            if (interruptable_ || hard)
            {
                HideCast();
            }
        }

        public void HideCast()
        {
            castBarWidgetHierarchy_.Widget.gameObject.SetActive(false);
            StopTimer();
        }

        void StopTimer()
        {
            if (castTimer_ != null)
            {
                // Unsubscribes before stopping, so a stopped timer can never call
                // HandleCastSucceeded; nulling makes later calls no-ops.
                castTimer_.Completed -= HandleCastSucceeded;
                castTimer_.Stop();
                castTimer_ = null;
            }
        }

        void HandleCastSucceeded()
        {
            // The callback runs before hiding, and HideCast then detaches the finished timer.
            onComplete_.SafeInvoke();
            HideCast();
        }

        void SetupTween(float duration)
        {
            // Reuses the tween when the duration is unchanged. For example, two casts of 2.5 share
            // one tween, while a cast of 1 after them rebuilds it.
            if (tweener_ == null || tweener_.Duration(true) != duration)
            {
                if (tweener_ != null)
                {
                    tweener_.Kill();
                }
                
                tweener_ = DOTween.To(
                    () => castBarWidgetHierarchy_.Slider.value,
                    v => castBarWidgetHierarchy_.Slider.value = v,
                    1, 
                    duration)
                    .SetAutoKill(false)
                    .SetEase(Ease.Linear)
                    .Pause();
            }
        }
    }
}
