using System;
using System.Collections.Generic;
using Combat;
using CombatOnline;
using InventoryModule;
using PlayerModule;

namespace FatClientDamageModule
{
	/// <summary>
	/// Predicts the damage of the local player's hits from the weapon's damage and the targets'
	/// health and armour, shows it at once, and hands the hit on to be sent with the prediction.
	/// </summary>
	public class FatClientDamageController : SharedObject
	{
		CombatInteraction combatInteraction_;
		PlayerModelsHolder playerModelsHolder_;
		int lastId_;

		public event Action<HitEventArgs, LocalDamageArgs, List<TargetDamageResult>> SendHit;

		public override void Init()
		{
			GetSharedObject(out combatInteraction_);
			GetSharedObject(out playerModelsHolder_);
			combatInteraction_.MyPlayerHitEnemy += HandleMyPlayerHitEnemy;
		}

		public override void Dispose()
		{
			combatInteraction_.MyPlayerHitEnemy -= HandleMyPlayerHitEnemy;
		}

		void HandleMyPlayerHitEnemy(HitEventArgs hitArgs)
		{
			int damage = combatInteraction_.ArtikulData.damage;
			var localDamageArgs = new LocalDamageArgs();
			var results = new List<TargetDamageResult>();
			foreach (string targetId in hitArgs.targets)
			{
				PlayerModel target;
				if (!playerModelsHolder_.Models.TryGetValue(targetId, out target) || target.IsDead)
				{
					continue;
				}
				var result = new TargetDamageResult(targetId) { id = ++lastId_, attackerId = hitArgs.sender.persId };
				FatClientUtils.InflictDamage(ref result, damage, target.HealthCurrent, target.ArmorCurrent);
				combatInteraction_.DoHit(result.attackerId, targetId, result.health, result.armor);
				localDamageArgs.targetDamageResultsIds.Add(result.id);
				results.Add(result);
			}
			SendHit.SafeInvoke(hitArgs, localDamageArgs, results);
		}
	}
}
