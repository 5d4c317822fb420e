using System;
using Online;
using RemoteDataModule;
using SolleTo.Infrastructure;

namespace PrimeModule
{
	/// <summary>
	/// The match's stage clock: each "start_stage" push sets the seconds left and the critical time,
	/// then the clock counts down each second until the match's result; Tick follows every change.
	/// </summary>
	public class PrimeStageController : OnlineMessengerApi
	{
		public event Action Tick;

		public int secondsLeft;
		public int criticalSeconds;

		private TimeManager timeManager_;
		private PlayersRatingsModule.PlayersRatingsModel ratings_;

		public bool isCriticalTime
		{
			get { return secondsLeft > 0 && secondsLeft <= criticalSeconds; }
		}

		public override void Init()
		{
			GetSharedObject(out timeManager_);
			timeManager_.EachSecondTick += HandleSecond;
			GetSharedObject(out ratings_);
			ratings_.ResultRecieved += HandleResult;
			AddCommandHandler<StartStageMessage>(ServerCommands.startStageMessage, HandleStartStage);
		}

		public override void Dispose()
		{
			timeManager_.EachSecondTick -= HandleSecond;
			ratings_.ResultRecieved -= HandleResult;
			base.Dispose();
		}

		private void HandleStartStage(StartStageMessage message)
		{
			secondsLeft = message.secondsLeft;
			criticalSeconds = message.criticalSeconds;
			Tick.SafeInvoke();
		}

		/// <summary>
		/// The match's end stops the clock.
		/// </summary>
		private void HandleResult()
		{
			secondsLeft = 0;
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
