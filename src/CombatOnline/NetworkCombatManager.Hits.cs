using System;
using Combat;
using RemoteData;
using RemoteDataModule;
using UnityEngine;

namespace CombatOnline {
	/// <summary>
	/// The hits: sent as hit_multi, the server's damage list handed on with the client's prediction
	/// (its weapons into the ammo sync);
	/// the damage of other players' hits (hit_list) handed on one target at a time; deaths (a map
	/// mob's death point kept for its drop), and the local player's respawn.
	/// </summary>
	public partial class NetworkCombatManager {
		public event Action<DamageMessage[], LocalDamageArgs> DamageResponseReceived;
		public event Action<TargetDamageResult> SideDamageReceived;

		private CombatOnlineListener combatOnlineListener_;

		/// <summary>
		/// Where each map mob died, by its map mob behaviour, until its drop reads it.
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<int, Vector3> mobDeathPoints_ = new System.Collections.Generic.Dictionary<int, Vector3>();

		public bool TryGetAndRemoveMobDeathPoint(int mapMobBehaviorId, out Vector3 point) {
			return mobDeathPoints_.Remove(mapMobBehaviorId, out point);
		}

		/// <summary>
		/// A player's death: the killer (the actor) kept as its attacker; for the local player, the
		/// reason too.
		/// </summary>
		private void HandleDeath(DeathMessage message) {
			var models = Shared.Get<PlayerModule.PlayerModelsHolder>().Models;
			PlayerModule.PlayerModel model, killer;
			if (!models.TryGetValue(message.persId, out model)) {
				return;
			}
			models.TryGetValue(message.actor ?? string.Empty, out killer);
			model.AttackerId = killer;
			var mob = model.mob as MobsModule.MobModel;
			if (mob != null) {
				mobDeathPoints_[mob.BehaviorId] = model.Position;
			}
			if (model.IsMyPlayer) {
				PlayerModule.MyPlayer.DeathReason reason;
				if (!Enum.TryParse(message.reason, true, out reason)) {
					reason = killer != null ? PlayerModule.MyPlayer.DeathReason.Killer : PlayerModule.MyPlayer.DeathReason.Empty;
				}
				Shared.Get<PlayerModule.MyPlayer.MyPlayerModel>().DeathReason = reason;
			}
			model.IsDead = true;
		}

		/// <summary>
		/// After a death, the ready push respawns the local player with its health, where it says.
		/// </summary>
		private void HandleReady(ReadyMessage message) {
			var model = Shared.Get<PlayerModule.MyPlayer.MyPlayerModel>().model;
			if (!model.IsDead) {
				return;
			}
			model.Position = new Vector3((float) message.position.x, (float) message.position.y, (float) message.position.z);
			model.SetHealth(PlayerModule.HealthChangeReason.Spawn, message.health, message.armor);
			model.IsDead = false;
		}

		/// <summary>
		/// Another player's hits: each damage it dealt, with the attacker.
		/// </summary>
		private void HandleHitList(HitListMessage message) {
			foreach (var damage in message.damageList) {
				SideDamageReceived.SafeInvoke(new TargetDamageResult(damage.target, damage.health, damage.armor, damage.damage) { attackerId = message.actor });
			}
		}

		public void SendHit(HitEventArgs hitArgs, LocalDamageArgs localDamageArgs) {
			var command = new HitMultiCommand(hitArgs.targets) {
				direction = new VectorMessage { x = hitArgs.direction.x, y = hitArgs.direction.y, z = hitArgs.direction.z },
			};
			Shared.Get<IPvpOnline>().SendHit(command, response => {
				SyncModelsManager.Get(out EquipmentModule.AmmoSyncModel ammo);
				ammo.UpdateWeapons(response.weapons);
				DamageResponseReceived.SafeInvoke(response.damageList, localDamageArgs);
			});
		}
	}
}
