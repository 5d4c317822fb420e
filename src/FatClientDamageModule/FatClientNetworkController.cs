/*
 * Connects the fat-client damage pieces to the network. Outgoing hits from
 * FatClientDamageController are recorded in the checker before they are sent. Server damage
 * responses, side damage and item health updates are forwarded to the checker. Init subscribes all
 * four handlers, and Dispose removes them.
 */
using CombatOnline;
using Combat;
using System.Collections.Generic;

namespace FatClientDamageModule
{
	public class FatClientNetworkController : SharedObject
	{
		FatClientDamageController fatClientDamageController_;
		FatClientDamageChecker fatClientDamageChecker_;
		NetworkCombatManager networkCombatManager_;
		PlayerResourcesModule.NetworkPlayerResources networkPlayerResources_;

		public override void Init()
		{
			GetSharedObject(out networkCombatManager_);
			GetSharedObject(out networkPlayerResources_);
			GetSharedObject(out fatClientDamageChecker_);
			GetSharedObject(out fatClientDamageController_);
			networkPlayerResources_.UseItemHealthReceived += HandleUseItemHealthReceived;
			networkCombatManager_.DamageResponseReceived += HandleDamageResponse;
			networkCombatManager_.SideDamageReceived += HandleSideDamageReceived;
			fatClientDamageController_.SendHit += HandleSendHit;
		}

		void HandleDamageResponse(RemoteDataModule.DamageMessage[] damages, LocalDamageArgs localDamageArgs)
		{
			fatClientDamageChecker_.CheckDamageResponse(damages, localDamageArgs);
		}

		void HandleSideDamageReceived(TargetDamageResult remoteResult)
		{
			fatClientDamageChecker_.ConsiderSideDamage(remoteResult);
		}

		void HandleSendHit(HitEventArgs hitArgs, LocalDamageArgs localDamageArgs, List<TargetDamageResult> damageResults)
		{
			// Predictions are stored before the hit is sent, so they are in place before any
			// response refers to their ids.
			fatClientDamageChecker_.AddDamageResults(damageResults);
			networkCombatManager_.SendHit(hitArgs, localDamageArgs);
		}

		void HandleUseItemHealthReceived(string persId, int health)
		{
			// Health set by item use drops the player's pending predictions; the health value
			// itself is not used here.
			fatClientDamageChecker_.AnnulateResults(persId);
		}

		public override void Dispose()
		{
			if (networkCombatManager_ != null)
			{
				networkPlayerResources_.UseItemHealthReceived -= HandleUseItemHealthReceived;
				networkCombatManager_.DamageResponseReceived -= HandleDamageResponse;
				networkCombatManager_.SideDamageReceived -= HandleSideDamageReceived;
				fatClientDamageController_.SendHit -= HandleSendHit;
			}
		}
	}
}
