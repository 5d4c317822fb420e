/*
 * Shared object that sends exit, ready and slot messages, and raises events for battle stats,
 * instance stop, start stage, ready responses and a sent exit.
 */
using RemoteData;
using RemoteDataModule;
using System;

namespace PrimeModule
{
	public interface IGameOnline : ISharedObject
	{
		event Action<BattleStatMessage> BattleStatsReceived;
		event Action<FinInstanceMessage> InstanceStopped;
		event Action PvpExitSent;
		event Action<ReadyMessage> ReadyResponseReceived;
		event Action<StartStageMessage> StartStageReceived;

		void SendExitPvp();
		void SendReady();
		void SendSlot(string slotName);
	}
}
