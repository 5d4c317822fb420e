/*
 * Drives the match timer display. On each Tick of the stage controller it formats the remaining
 * seconds and writes them into the HUD timer and into the table's timer widget, which also gets
 * the localized prefix. During critical time each tick plays a warning sound when its id is
 * positive, and replays a red-to-white flash on both widgets, with a scale pulse on the HUD widget
 * only. Both widgets are read from PlayersRatingsTableController on every tick. If no stage
 * controller is shared, nothing is subscribed.
 */
using SolleTo.Sounds;
using SolleTo.Utils;
using DG.Tweening;
using GuiElementsModule;
using PlayersRatingsOnlineModule;
using PrimeModule;
using UnityEngine;

namespace PlayersRatingsTableModule
{
    /// <summary>
    /// Вью-контроллер игрового цикла
    /// </summary>
    public class PrimeStageView : SharedObject
    {
        private int criticalSoundId_;
        private PrimeStageController stageController_;
        private PlayersRatingsTableController tableController_;
        private string timeText_;
        private string prefix_;

        public PrimeStageView()
        {
        }

        public override void Dispose()
        {
            if (stageController_ != null)
                stageController_.Tick -= HandleTick;
        }

        public override void OnDataLoaded()
        {
            // When this returns early, stageController_ stays null, which Dispose checks.
            if (!this.TryGetSharedObject(out stageController_))
                return;

            prefix_ = Localisations.Get("UI_Battle_Time_left");
            this.GetSharedObject(out tableController_);
            
            stageController_.Tick += HandleTick;
            criticalSoundId_ = PlayersRatingsOnlineModule.PlayersRatingsOnlineContentMap.PlayersRatingsOnlineModule.GameTimerCriticalSound;
            // Called once so the text is filled in before the first real tick.
            HandleTick();
        }

        private void ApplyTime(RatingsTableTimeWidget timeWidget, bool addPrefix, bool scale)
        {
            // The table widget is null when no window was built, so this check keeps that case
            // harmless.
            if (timeWidget == null || timeWidget.timeValueLabel == null)
                return;

            if (addPrefix)
                timeWidget.timeValueLabel.text = prefix_ + timeText_;
            else
                timeWidget.timeValueLabel.text = timeText_;

            if (stageController_.isCriticalTime)
                Tween(timeWidget, scale);
        }

        void HandleTick()
        {
            if (stageController_.isCriticalTime && criticalSoundId_ > 0)
                SoundProvider.PlaySingleSound2D(criticalSoundId_);

            timeText_ = TimeUtils.ToTimerCounter(stageController_.secondsLeft);
            // Checked here because reading Hud.timeWidget on a null Hud would throw. A null
            // timeWidget is then caught inside ApplyTime.
            if (tableController_.Hud != null)
                ApplyTime(tableController_.Hud.timeWidget, false, true);
            ApplyTime(tableController_.TimeWidget, true, false);
        }

        /// <summary>
        /// The sequence is built once per widget, with auto-kill off so it survives completion.
        /// Later calls rewind it and play it again from the beginning. It sets the label red and
        /// tweens its color to white over 0.9 s. When scale is set, it also tweens the container
        /// from 1.5 times down to its current scale with OutQuad.
        /// </summary>
        void Tween(RatingsTableTimeWidget timeWdget, bool scale)
        {
            if (timeWdget.tween == null)
            {
                var sequence = DOTween.Sequence();
                sequence.SetAutoKill(false);
              
                const float duration = 0.9f;

                timeWdget.timeValueLabel.color = ColorUtils.HexToColor(ColorScheme.RED);
                
                if (scale)
                {
                    sequence.Insert(0, DOTween.To(() => timeWdget.container.transform.localScale, s => timeWdget.container.transform.localScale = s, Vector3.one * 1.5f, duration).From().SetEase(Ease.OutQuad));
                }
                
                sequence.Insert(0, DOTween.To(() => timeWdget.timeValueLabel.color, c => timeWdget.timeValueLabel.color = c, Color.white, duration));

                timeWdget.tween = sequence;
            }
            else
            {
                timeWdget.tween.Rewind();
                timeWdget.tween.Play();
            }
        }
    }
}
