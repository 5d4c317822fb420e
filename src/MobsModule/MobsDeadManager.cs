using System.Collections.Generic;
using MobsModule.Content;
using PlayerModule;

namespace MobsModule
{
	/// <summary>
	/// The location's mobs found dead, by their map mob behaviour: a mob is dead from its confirmed
	/// death until a mob of that behaviour comes in again.
	/// </summary>
	public class MobsDeadManager : SharedObject
	{
		private readonly HashSet<int> dead_ = new HashSet<int>();
		private MobEntitiesHolder entitiesHolder_;
		private PlayerModelsHolder playersHolder_;

		public override void Init()
		{
			GetSharedObject(out entitiesHolder_);
			GetSharedObject(out playersHolder_);
			entitiesHolder_.MobDeathConfirmed += HandleMobDeathConfirmed;
			playersHolder_.RemoteModelAdded += HandleModelAdded;
		}

		public override void Dispose()
		{
			entitiesHolder_.MobDeathConfirmed -= HandleMobDeathConfirmed;
			playersHolder_.RemoteModelAdded -= HandleModelAdded;
		}

		public bool IsMobDead(MapMobBehaviorsEntries entry)
		{
			return dead_.Contains(entry.id);
		}

		private void HandleMobDeathConfirmed(MobObserver mob)
		{
			dead_.Add(mob.MobModel.BehaviorId);
		}

		private void HandleModelAdded(PlayerModel model)
		{
			var mob = model.mob as MobModel;
			if (mob != null)
			{
				dead_.Remove(mob.BehaviorId);
			}
		}
	}
}
