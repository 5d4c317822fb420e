using System;
using MobsModule.Content;
using PlayerModule;

namespace MobsModule
{
	/// <summary>
	/// A mob's part of its player model: its kind, the behaviour that placed it on the map and its
	/// owner, the client that moves it; MyMob when that is the local player.
	/// </summary>
	public class MobModel : ISimpleMobModel
	{
		private string ownerId_;
		private bool myMob_;

		public MobModel(int mobId, int behaviorId, MobsEntries entries)
		{
			id = mobId;
			BehaviorId = behaviorId;
			Entries = entries;
			MobsContentMap.MapMobBehaviors.TryGetValue(behaviorId, out var behavior);
			BehaviorEntry = behavior;
		}

		public event Action<bool> MyMobChanged;

		public int id { get; private set; }

		public int BehaviorId { get; private set; }

		public MobsEntries Entries { get; private set; }

		public MapMobBehaviorsEntries BehaviorEntry { get; private set; }

		public int SelectedWeapon { get; set; }

		/// <summary>
		/// What the mob's behaviours follow.
		/// </summary>
		public AI.AIModel AIModel { get; } = new AI.AIModel();

		public int AiAction { get; set; }

		public string OwnerId
		{
			get { return ownerId_; }
			set
			{
				ownerId_ = value;
				bool myMob = value != null && value == Shared.Get<PlayerModule.MyPlayer.MyPlayerModel>().model.persId;
				if (myMob != myMob_)
				{
					myMob_ = myMob;
					MyMobChanged?.Invoke(myMob);
				}
			}
		}

		public bool HasOwner
		{
			get { return ownerId_ != null; }
		}

		public bool MyMob
		{
			get { return myMob_; }
		}

		/// <summary>
		/// A stationary mob keeps its spawn facing.
		/// </summary>
		public bool NeedSyncRotation
		{
			get { return !Entries.IsStationary; }
		}

		public int mapMobId
		{
			get { return BehaviorEntry != null ? BehaviorEntry.map_mob_id : 0; }
		}

		public bool IsNPC
		{
			get { return Entries.IsNPC; }
		}

		public bool IsDummy
		{
			get { return false; }
		}

		public bool IsStatic
		{
			get { return Entries.IsStationary; }
		}

		public int playerDisplayEntry
		{
			get { return 0; }
		}

		public string GetDebugName()
		{
			return Entries.title + " " + BehaviorId;
		}
	}
}
