using System;
using System.Collections.Generic;
using InventoryModule;
using RemoteData;

namespace CreativeModeModule
{
	/// <summary>
	/// The voxels of creative mode: a slot for each block artikul, in id order. A block is unlocked
	/// when its voxel is one the content unlocks by default or the sync lists its artikul;
	/// HandleVoxelUnlockedReceived gives each artikul the server unlocks later.
	/// </summary>
	public class CreativeModeInventoryModel : SharedObject
	{
		public const char SlotType = '?';

		private CreativeModeSyncModel syncModel_;
		private readonly HashSet<int> defaultVoxels_ = new HashSet<int>();

		public event Action<int> HandleVoxelUnlockedReceived;

		public List<SlotModel> Slots { get; private set; }

		public override void Init()
		{
			Slots = new List<SlotModel>();
			var ids = new List<int>(InventoryContentMap.Artikuls.Keys);
			ids.Sort();
			foreach (var id in ids)
			{
				if (InventoryContentMap.Artikuls[id].VoxelId > 0)
				{
					Slots.Add(new SlotModel { ArtikulId = id, slotType = SlotType });
				}
			}
			foreach (var voxel in CreativeModeContentMap.CreativeMode.default_unlocked_voxels.Split(','))
			{
				int id;
				if (int.TryParse(voxel, out id))
				{
					defaultVoxels_.Add(id);
				}
			}
			SyncModelsManager.Get(out syncModel_);
			syncModel_.UnlockedArtikulsChanged += HandleUnlockedArtikulsChanged;
		}

		public override void Dispose()
		{
			syncModel_.UnlockedArtikulsChanged -= HandleUnlockedArtikulsChanged;
		}

		public bool IsVoxelUnlocked(SlotModel slot)
		{
			return IsVoxelUnlocked(slot.ArtikulId);
		}

		public bool IsVoxelUnlocked(int artikulId)
		{
			var artikul = InventoryModuleController.GetArticul(artikulId);
			return syncModel_.UnlockedArtikuls.ContainsKey(artikulId) || (artikul != null && defaultVoxels_.Contains(artikul.VoxelId));
		}

		private void HandleUnlockedArtikulsChanged(UnlockedArtikulMessage message)
		{
			HandleVoxelUnlockedReceived.SafeInvoke(message.artikulId);
		}
	}
}
