using System;
using System.Collections.Generic;
using PlayerModule;

namespace MobsModule
{
	/// <summary>
	/// The mobs of the location: an entity (from the mobs factory) for each mob model
	/// PlayerModelsHolder gets, by persId, dropped when the model goes. MobDied fires when one's health reaches 0, MobDeathConfirmed
	/// when its death is set (the server's death).
	/// </summary>
	public class MobEntitiesHolder : SharedObject
	{
		public readonly DicList<string, MobObserver> Entities = new DicList<string, MobObserver>();
		public readonly List<MobEntity> EntitiesList = new List<MobEntity>();
		private PlayerModelsHolder playersHolder_;
		private IMobsFactory mobsFactory_;

		public event Action<MobObserver> MobDied;
		public event Action<MobObserver> MobDeathConfirmed;

		public override void Init()
		{
			GetSharedObject(out playersHolder_);
			GetSharedObject(out mobsFactory_);
			playersHolder_.RemoteModelAdded += HandleModelAdded;
			playersHolder_.RemoteModelRemoved += HandleModelRemoved;
		}

		public override void Dispose()
		{
			playersHolder_.RemoteModelAdded -= HandleModelAdded;
			playersHolder_.RemoteModelRemoved -= HandleModelRemoved;
			foreach (var entity in EntitiesList)
			{
				entity.Dispose();
			}
			Entities.Clear();
			EntitiesList.Clear();
		}

		private void HandleModelAdded(PlayerModel model)
		{
			if (!(model.mob is MobModel))
			{
				return;
			}
			var entity = mobsFactory_.CreateEntity(model);
			Entities[model.persId] = entity;
			EntitiesList.Add(entity);
			model.HealthChanged += args =>
			{
				if (args.currentHealth == 0 && args.damage > 0)
				{
					MobDied?.Invoke(entity);
				}
			};
			model.Died += () => MobDeathConfirmed?.Invoke(entity);
		}

		private void HandleModelRemoved(PlayerModel model)
		{
			MobObserver observer;
			if (Entities.TryGetValue(model.persId, out observer))
			{
				Entities.Remove(model.persId);
				EntitiesList.Remove((MobEntity) observer);
				((MobEntity) observer).Dispose();
			}
		}
	}
}
