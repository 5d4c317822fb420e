/*
 * Server reply to a chest-create request: a drop and its loot items. NetworkPrivLootManager merges
 * both into its tables by id. Either part may be null, and the manager checks each one before use.
 */
using NativeAmf;
using SolleTo.Utils;

namespace RemoteDataModule
{
	public class PrivMapObjectLootCreateResponse : RemoteMessage
	{
		public PrivLootItemMessage[] lootList;

		public PrivDropItemMessage drop;


		public PrivMapObjectLootCreateResponse(PrivLootItemMessage[] lootList, PrivDropItemMessage drop)
		{
			this.lootList = lootList;
			this.drop = drop;
		}

		public PrivMapObjectLootCreateResponse()
		{
		}

		public override void Deserialize()
		{
			lootList = GetObjectArray<PrivLootItemMessage>("loot_list");
			drop = GetObject<PrivDropItemMessage>("drop");
		}

		public override AmfPtr Serialize()
		{
			source_ = NativeAmf.AmfPlugin.CreateNew();
			WriteObjectArray("loot_list", lootList);
			WriteObject("drop", drop);
			return source_;
		}

		public override string ToString()
		{
			return string.Format("PrivMapObjectLootCreateResponse: drop: {0};\n lootList: {1}",
				drop, lootList.ArrayToString());
		}
	}
}
