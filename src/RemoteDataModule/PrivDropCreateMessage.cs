/*
 * A server message carrying the loot items of a new private drop and a mob behavior id. It is read
 * from and written to AMF under the same two keys.
 */
using NativeAmf;
using SolleTo;
using SolleTo.Utils;

namespace RemoteDataModule
{
	public class PrivDropCreateMessage : RemoteMessage
	{
		public PrivLootItemMessage[] lootList;
		public int mapMobBehaviorId;

		public PrivDropCreateMessage(PrivLootItemMessage[] lootList, int mapMobBehaviorId)
		{
			this.lootList = lootList;
			this.mapMobBehaviorId = mapMobBehaviorId;
		}

		public PrivDropCreateMessage()
		{
		}

		public override void Deserialize()
		{
			lootList = GetObjectArray<PrivLootItemMessage>("loot_list");
			// NetworkPrivLootManager treats zero or less as no mob and places the loot at the
			// player.
			mapMobBehaviorId = GetInt("map_mob_behavior_id");
		}

		public override AmfPtr Serialize()
		{
			source_ = NativeAmf.AmfPlugin.CreateNew();
			WriteObjectArray("loot_list", lootList);
			WriteInt("map_mob_behavior_id", mapMobBehaviorId);
			return source_;
		}

		public override string ToString()
		{
			return string.Format("PrivDropCreateMessage: mapMobBehaviorId: {0};\n lootList: {1}", mapMobBehaviorId, lootList.ArrayToString());
		}
	}
}
