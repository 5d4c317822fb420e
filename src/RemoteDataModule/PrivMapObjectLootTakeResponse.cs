/*
 * Server reply to a chest take: the items taken, which NetworkPrivLootManager removes from
 * PrivChest loot. A null list is written with no loot_list key.
 */
using NativeAmf;
using SolleTo.Utils;

namespace RemoteDataModule
{
	public class PrivMapObjectLootTakeResponse : RemoteMessage
	{
		public PrivLootItemMessage[] lootList;

		public PrivMapObjectLootTakeResponse()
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
			return string.Format("PrivMapObjectLootTakeResponse:\n lootList: {0}", lootList.ArrayToString());
		}
	}
}
