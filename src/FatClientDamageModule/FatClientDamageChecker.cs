/*
 * Checks locally predicted damage results against the server's answers. AddDamageResults stores
 * predictions keyed by result id. CheckDamageResponse pairs each server DamageMessage with the
 * local id at the same index, reports a desync and forces server health onto a live target when
 * they differ, and drops every matched prediction. ConsiderSideDamage applies damage from other
 * sources to the live model and to the pending predictions for that target. AnnulateResults
 * discards the pending predictions for a target.
 */
using System;
using System.Collections.Generic;
using PlayerModule;
using CombatOnline;
using Combat;
using RemoteDataModule;
namespace FatClientDamageModule
{
	public class FatClientDamageChecker : SharedObject
	{
		PlayerModelsHolder playerModelsHolder_;
		CombatInteraction combatInteraction_;
		DicList<int, TargetDamageResult> localResults_;

		public override void Init()
		{
			GetSharedObject(out playerModelsHolder_);
			GetSharedObject(out combatInteraction_);
			localResults_ = new DicList<int, TargetDamageResult>();
		}

		public void AnnulateResults(string persId)
		{
			// Matches are collected first and removed in a second pass, so ValuesList isn't
			// modified while it is being iterated.
			List<TargetDamageResult> removeList = new List<TargetDamageResult>();

			for (int i = 0; i < localResults_.ValuesList.Count; ++i)
			{
				var item = localResults_.ValuesList[i];
				if (item.targetId == persId)
				{
					removeList.Add(item);
				}
			}
			for (int i = 0; i < removeList.Count; ++i)
			{
				var item = removeList[i];
				// Results with an id of 0 or less are never removed here.
				if (item.id > 0)
				{
					localResults_.Remove(item.id);
				}
			}
		}

		public void ConsiderSideDamage(TargetDamageResult remoteResult)
		{
			PlayerModel model;
			if (playerModelsHolder_.Models.TryGetValue(remoteResult.targetId, out model))
			{
				if (!model.IsDead)
				{
					// The damage is applied to a clone, starting from the model's current health
					// and armour, and the outcome is pushed through DoHit.
					var copy = remoteResult.Clone();
					FatClientUtils.InflictDamage(ref copy, remoteResult.damage, model.HealthCurrent, model.ArmorCurrent);
					combatInteraction_.DoHit(copy.attackerId, copy.targetId, copy.health, copy.armor);
				}
			}

			for (int i = 0; i < localResults_.ValuesList.Count; ++i)
			{
				var item = localResults_.ValuesList[i];
				if (item.targetId == remoteResult.targetId)
				{
					int currentHealth = item.health;
					int currentArmor = item.armor;
					// InflictDamage starts from the prediction's own health and armour rather than
					// the model's current values.
					FatClientUtils.InflictDamage(ref item, remoteResult.damage, currentHealth, currentArmor);
				}
			}
		}

		public void AddDamageResults(List<TargetDamageResult> damageResults)
		{
			foreach (var item in damageResults)
				localResults_.Add(item.id, item);
		}

		public void CheckDamageResponse(DamageMessage[] damages, LocalDamageArgs localDamageArgs)
		{
			// More server entries than local ids means they can't be paired by index, so this
			// reports and returns without touching stored results. Fewer server entries are
			// allowed, and the unmatched ids stay pending.
			if (damages.Length > localDamageArgs.targetDamageResultsIds.Count)
			{
				Exc.Report(3800, "FatClient: Desync various lists length");
				return;
			}

			bool isAllSynced = true;
			for (int i = 0; i < damages.Length; ++i)
			{
				var remote = damages[i];
				int localId = localDamageArgs.targetDamageResultsIds[i];
				TargetDamageResult localResult;
				if (localResults_.TryGetValue(localId, out localResult))
				{
					TargetDamageResult remoteResult = new TargetDamageResult(remote.target, remote.health, remote.armor, remote.damage);

					// After the first mismatch, later pairs are no longer compared, so at most one
					// desync is reported per response, but every matched prediction is still
					// removed.
					if (isAllSynced)
					{
						isAllSynced = IsDamageResultsSynced(localResult, remoteResult);
					}
					localResults_.Remove(localId);
				}
			}
		}

		private bool IsDamageResultsSynced(TargetDamageResult localResult, TargetDamageResult remoteResult)
		{
			// A different target id, or health or armour that ValuesDesynced flags, counts as a
			// desync.
			if (localResult.targetId != remoteResult.targetId
			    || FatClientUtils.ValuesDesynced(localResult.health, remoteResult.health)
			    || FatClientUtils.ValuesDesynced(localResult.armor, remoteResult.armor))
			{
				string desyncMsg = string.Format(
				                       "FatClient: Desync " +
				                       "CLIENT: targetId:{0} health:{1} armor:{2} " +
				                       "SERVER: targetId:{3} health:{4} armor:{5}",
				                       localResult.targetId, localResult.health, localResult.armor,
				                       remoteResult.targetId, remoteResult.health, remoteResult.armor);
				PlayerModel model;
				// A live target is reset to the server's health and armour and reported with code
				// 3800; a missing or dead target is only reported, with code 3202.
				if (playerModelsHolder_.Models.TryGetValue(localResult.targetId, out model) && !model.IsDead)
				{
					model.SetHealth(HealthChangeReason.ServerSync, remoteResult.health, remoteResult.armor);
					Exc.Report(3800, null, this, desyncMsg);
				}
				else
				{
					Exc.Report(3202, null, this, desyncMsg);
				}
				return false;
			}
			return true;
		}
	}
}
