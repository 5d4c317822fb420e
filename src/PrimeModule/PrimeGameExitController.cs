using System;
using ReactivePrimitives;

namespace PrimeModule
{
	/// <summary>
	/// Leaves the prime game (the PvP match) when the game model asks for it: the match state is
	/// done, and the exit is reported to whoever waits for it.
	/// </summary>
	public class PrimeGameExitController : SharedObject
	{
		private GameModel gameModel_;

		public event Action ExitCompleted;

		public override void Init()
		{
			GetSharedObject(out gameModel_);
			gameModel_.exitPrime.Changed += HandleExitPrime;
		}

		private void HandleExitPrime(bool exit)
		{
			if (!exit)
			{
				return;
			}
			gameModel_.exitPrime.Value = false;
			gameModel_.stateCompleted.True();
			ExitCompleted.SafeInvoke();
		}

		public override void Dispose()
		{
			gameModel_.exitPrime.Changed -= HandleExitPrime;
		}
	}
}
