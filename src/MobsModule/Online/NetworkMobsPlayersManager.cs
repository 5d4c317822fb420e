/*
 * Keeps remote mob PlayerModels in step with the server. Init fetches the shared holders and
 * subscribes to client events (mob in, mob out, owner change, sync response) and to players-online
 * status updates. SpawnMob creates or reuses a model for a MobMessage, then sets owner, pose and
 * health. HandleActorsStatusChanged applies batched updates and, when directInOutLogic is off,
 * removes mobs missing from the batch. Errors with code 3202 send a new mob sync request.
 */
using System.Collections.Generic;
using MobsModule.Content;
using PlayerModule;
using RemoteData;
using FxEngineModule;
using SolleTo.Infrastructure;
using ExceptionsModule;
using MobsModule.Online;
using UnityEngine;

namespace MobsModule.Online
{
    public class NetworkMobsPlayersManager : PrimePlayers.NetworkBasicPlayersManager
	{
		private MobEntitiesHolder mobEntitiesHolder_;
		private IMobsClientOnline mobsClientOnline_;
		/// <summary>
		/// Records which mob models appeared in the current status update; it is filled as a set
		/// keyed by the model itself.
		/// </summary>
		private Dictionary<PlayerModel, PlayerModel> mobsInSync_;
		private PlayerModelsHolder playersHolder_;
		private PrimePlayers.IPlayersOnline playersOnline_;
		private ExceptionsModule.ExceptionsManager exceptionsManager_;

		public override void Dispose()
		{
			exceptionsManager_.RemoveHandler(DesyncHandler);
			playersOnline_.ActorsStatusChanged -= HandleActorsStatusChanged;
			mobsClientOnline_.MobIn -= HandleMobIn;
			mobsClientOnline_.MobOut -= HandleMobOut;
			mobsClientOnline_.MobOwnerChange -= HandleMobOwnerChange;
			mobsInSync_.Clear();
		}

		public override void Init()
		{
			base.Init();
            GetSharedObject(out playersOnline_);
			GetSharedObject(out mobEntitiesHolder_);
			GetSharedObject(out playersHolder_);
			GetSharedObject(out mobsClientOnline_);
			mobsClientOnline_.MobIn += HandleMobIn;
			mobsClientOnline_.MobOut += HandleMobOut;
			mobsClientOnline_.MobOwnerChange += HandleMobOwnerChange;
			mobsClientOnline_.SyncResponseRecieved += HandleSyncResponseRecieved;
			playersOnline_.ActorsStatusChanged += HandleActorsStatusChanged;
			mobsInSync_ = new DicList<PlayerModel, PlayerModel>();
			GetSharedObject(out exceptionsManager_);
			// DesyncHandler is registered only for exception code 3202.
			exceptionsManager_.AddHandler(DesyncHandler, new[] { 3202 });
		}

		/// <summary>
		/// Every mob in the response goes through SpawnMob, which updates models that already exist
		/// as well as creating new ones.
		/// </summary>
		private void HandleSyncResponseRecieved(SyncMobsResponse response)
		{
			if(response.mobs == null)
				return;
			for(int i = 0; i < response.mobs.Length; i++)
			{
				MobMessage mob = response.mobs[i];
				SpawnMob(mob);
			}
		}

		private bool DesyncHandler(ExceptionsModule.ExceptionArgs args)
		{
			mobsClientOnline_.SendSyncMobs();
			return false;
		}

		/// <summary>
		/// Returns null when the mob id is unknown, when behaviorId or health is missing, or when
		/// the behavior id is unknown. Otherwise it reuses the model registered under mobPersId or
		/// builds and registers a new one. On every call it then applies owner, pose, max values
		/// and health.
		/// </summary>
		public PlayerModel SpawnMob(MobMessage message)
		{
			MobsEntries mobEntries;
			if(!MobsContentMap.Mobs.TryGetValue(message.mobId, out mobEntries))
            {
				return null;
			}
            MapMobBehaviorsEntries mobBehaviorEntries;
			if(!message.behaviorId.HasValue || !message.health.HasValue || !MobsContentMap.MapMobBehaviors.TryGetValue(message.behaviorId.Value, out mobBehaviorEntries))
			{
				return null;
			}
			PlayerModel playerModel;
			if(!playersHolder_.Models.TryGetValue(message.mobPersId, out playerModel))
			{
				playerModel = new PlayerModel(PlayerType.Mob, false);
				playerModel.graphics.name = "Mob " + message.mobPersId;
				playerModel.conflictStatus.Init();
				MobModel mobModel = new MobModel(message.mobId, message.behaviorId.Value, mobEntries);
				playerModel.mob = mobModel;
				playerModel.persId = message.mobPersId;
				playerModel.nickname = mobEntries.title;
				playerModel.experience.Level = mobEntries.level;
				playerModel.attackCollisionFx = GetMobAttackColisionFx(mobEntries);
				playerModel.gender = mobEntries.Gender;
				// A model_id of zero or less gives a Human body; any positive id gives an Animal
				// body.
				playerModel.BodyType = mobEntries.model_id <= 0 ? BodyType.Human : BodyType.Animal;
                playersHolder_.AddRemoteModel(playerModel);
			}
			UpdateOwner(message.ownerId, playerModel);
			// ResultRotation packs body yaw in y and the head angles in x and z. The body gets
			// only yaw, and the head gets (x, z). TcpIpMobsOnlineJunkHeavy packs rotations the
			// same way when sending.
			Vector3 rotation = message.ResultRotation.ToVector3();
			Vector3 normalRotation = new Vector3(0f, rotation.y, 0f);
			Vector3 headRotation = new Vector3(rotation.x, rotation.z, 0f);
			playerModel.HeadRotation = headRotation;
			playerModel.SetPosition(message.ResultPosition.ToVector3(), normalRotation);
			playerModel.HealthMax = mobEntries.HealthMax;
			playerModel.ArmorMax = mobEntries.ArmorMax;
			// A missing armor value becomes 0. Health is known to be present from the check above.
			playerModel.SetHealth(HealthChangeReason.ServerSync, message.health, message.armor ?? 0);
			return playerModel;
		}

		/// <summary>
		/// Returns a one-element array holding the first entry whose moment is named
		/// attackCollision, or null when there is none.
		/// </summary>
		private FxEntries[] GetMobAttackColisionFx(MobsEntries entries)
		{
			FxEntries[] fxList = null;
			if(entries != null && entries.MobFxs != null)
			{
				for(int i = 0; i < entries.MobFxs.Length; i++)
				{
					FxEntries fxEntry = entries.MobFxs[i];
                    MomentsEntries moment;
					// A failed lookup leaves moment null, and the next check skips that entry.
					FxEngineContentMap.Moments.TryGetValue(fxEntry.MomentId, out moment);
					if(moment == null || moment.Name != "attackCollision")
						continue;
					fxList = new[]{fxEntry};
					break;
				}
			}
			return fxList;
		}

		private void HandleActorsStatusChanged(PlayersUpdateMessage playersUpdateMessage)
		{
			// When directInOutLogic is off, each update is treated as the full mob list. The set
			// is cleared so the sweep below can find mobs that were not mentioned.
			if(playersHolder_.directInOutLogic == false)
			{
				mobsInSync_.Clear();
			}
			for(int i = 0; i < playersUpdateMessage.mobs.Length; i++)
			{
				MobMessage mobData = playersUpdateMessage.mobs[i];
                MobObserver mobObserver;
				// An existing entity's model is reused; otherwise the mob is spawned. Spawning can
				// fail and give null.
				PlayerModel mobModel = mobEntitiesHolder_.Entities.TryGetValue(mobData.mobPersId, out mobObserver) ? mobObserver.Model : SpawnMob(mobData);

		
				if(mobModel == null)
				{
					continue;
				}
				if(playersHolder_.directInOutLogic == false)
				{
					UpdateOwner(mobData.ownerId, mobModel);
				}
				
				mobModel.onlineStatus = OnlineStatus.Online;
				mobsInSync_[mobModel] = mobModel;
				MobModel mob = (MobModel)mobModel.mob;
				
				// Own or ownerless mobs stamp local time in milliseconds, so 12.5 s since startup
				// becomes 12500. Owned mobs copy the owner's clientTime when the owner's model is
				// known.
				if(mob.MyMob || !mob.HasOwner)
				{
					mobModel.clientTime = (int)(UnityEvent.realtimeSinceStartup * 1000);
				}
				else
				{
					PlayerModel ownerModel;
					if(playersHolder_.Models.TryGetValue(mob.OwnerId, out ownerModel)) mobModel.clientTime = ownerModel.clientTime;
				}

				// Server health overwrites local health only for mobs that are alive and out of
				// combat.
				if(!mobModel.IsDead && !mobModel.combat.InCombat)
				{
                    mobModel.SetHealth(HealthChangeReason.ServerSync, mobData.health, mobData.armor);
                }
				
				if(mobModel.IsDead)
					continue;
				mobModel.visibility.ByServerPosition = true;
				// Mobs owned by this client are driven locally, so the server pose is not applied
				// to them.
				if(mob.MyMob)
					continue;
				ApplyMessage(mobData, mobModel, mob);
			}
			if(playersHolder_.directInOutLogic == false)
			{
				// Iterates from the end, so removing an entity from this list during the sweep
				// does not shift the entries still to visit.
				for(int i = mobEntitiesHolder_.EntitiesList.Count - 1; i >= 0; i--)
				{
					MobEntity mobEntity = mobEntitiesHolder_.EntitiesList[i];
					if(!mobsInSync_.ContainsKey(mobEntity.Model))
					{
						mobEntity.Model.mob.OwnerId = null;
						mobEntity.Model.visibility.ByServerPosition = false;
						// A missing mob is removed only when visibility.ByScenario is true;
						// otherwise a warning is logged and the model stays.
						if(!mobEntity.Model.visibility.ByScenario)
						{
							Log.Warning("The model {0} will not be removed, by some hidden scenario logic!", mobEntity.Model.persId);
							continue;
						}
						playersHolder_.RemoveRemoteModel(mobEntity.Model.persId);
					}
				}
			}
		}

		/// <summary>
		/// Applies a partial update. A missing position or rotation falls back to the model's
		/// current value, and rotation is taken only when NeedSyncRotation is set. The short fields
		/// s and a win over selectedArtikulId and action. Example: s null and selectedArtikulId 7
		/// gives 7.
		/// </summary>
		private static void ApplyMessage(MobMessage message, PlayerModel model, MobModel mob)
		{
			Vector3? segment = null;
			Vector3? position = null;
			if(message.ResultPosition != null)
			{
				position = message.ResultPosition.ToVector3();
			}
			
			if(mob.NeedSyncRotation && message.ResultRotation != null)
			{
				Vector3 rotation = message.ResultRotation.ToVector3();
				segment = new Vector3(0, rotation.y, 0);
				model.HeadRotation = new Vector3(rotation.x, rotation.z, 0);
			}

			if(segment != null || position != null)
			{
				segment = segment ?? model.Rotation;
				position = position ?? model.Position;
				model.SetPosition(position.Value, segment.Value, true);
			}
			
			int? selectedArtikul = message.s == null ? message.selectedArtikulId : message.s;
			if (selectedArtikul != null)
			{
				model.SelectedArtikul = selectedArtikul.Value;
			}
			
			int? actionId = message.a == null ? message.action : message.a;
			if (actionId != null)
			{
				model.networkAction = actionId.Value;
				// The network action also becomes the model's Will.
				model.Will = model.networkAction;
			}
			
			if(message.immune != null)
			{
				model.conflictStatus.SetImmune(message.immune);
			}
		}

		private void HandleMobIn(MobInMessage message)
		{
			if(message.mob == null)
			{
				return;
			}

			SpawnMob(message.mob);
		}

		private void HandleMobOut(MobOutMessage message)
		{
			RemoveMob(message.mobPersId);
		}

		private void RemoveMob(string persId)
		{
            MobObserver observer;
            if(mobEntitiesHolder_.Entities.TryGetValue(persId, out observer))
			{
				// Clears the owner before the model is removed.
				UpdateOwner(null, observer.Model);
				playersHolder_.RemoveRemoteModel(observer.Model.persId);
			}
		}

		private void HandleMobOwnerChange(MobChangeOwnerMessage message)
		{
			PlayerModel model;
            if(message != null && playersHolder_.Models.TryGetValue(message.mobPersId, out model))
            {
				UpdateOwner(message.ownerId, model);
            }
		}

		private void UpdateOwner(string ownerId, PlayerModel model)
		{
			// The cast requires model.mob to be a MobModel. A null ownerId leaves the mob without
			// an owner.
			MobModel mob = (MobModel)model.mob;
			mob.OwnerId = ownerId;
		}

    }
}
