/*
 * Server reply to a take request: the items taken, which NetworkPrivLootManager removes from
 * PrivDrop and PrivVoxel loot. The list is read with a flag of true and written only when present.
 */
using NativeAmf;
using SolleTo.Utils;

namespace RemoteDataModule
{
	public class PrivLootTakeResponse : RemoteMessage
	{
		public PrivLootItemMessage[] lootList;

		public PrivLootTakeResponse()
		{
		}

		public override void Deserialize()
		{
			lootList = GetObjectArray<PrivLootItemMessage>("loot_list", true);
		}

		public override AmfPtr Serialize()
		{
			source_ = NativeAmf.AmfPlugin.CreateNew();
			if (lootList != null)
				WriteObjectArray("loot_list", lootList);
			return source_;
		}

		public override string ToString()
		{
			return string.Format("PrivLootTakeResponse:\n lootList: {0}", lootList.ArrayToString());
		}
	}
}
