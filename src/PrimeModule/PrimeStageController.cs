using System;
using Online;
using RemoteDataModule;
using SolleTo.Infrastructure;

namespace PrimeModule
{
    /// <summary>
    /// The match's stage clock: each "start_stage" push sets the seconds left and the critical time,
    /// then the clock counts down each second; Tick follows every change.
    /// </summary>
    public class PrimeStageController : OnlineMessengerApi
    {
        public event Action Tick;

        public int secondsLeft;
        public int criticalSeconds;

        private TimeManager timeManager_;

        public bool isCriticalTime
        {
            get { return secondsLeft > 0 && secondsLeft <= criticalSeconds; }
        }

        public override void Init()
        {
            GetSharedObject(out timeManager_);
            timeManager_.EachSecondTick += HandleSecond;
            AddCommandHandler<StartStageMessage>(ServerCommands.startStageMessage, HandleStartStage);
        }

        public override void Dispose()
        {
            timeManager_.EachSecondTick -= HandleSecond;
            base.Dispose();
        }

        private void HandleStartStage(StartStageMessage message)
        {
            secondsLeft = message.secondsLeft;
            criticalSeconds = message.criticalSeconds;
            Tick.SafeInvoke();
        }

        private void HandleSecond()
        {
            if (secondsLeft <= 0)
                return;
            secondsLeft--;
            Tick.SafeInvoke();
        }
    }
}
