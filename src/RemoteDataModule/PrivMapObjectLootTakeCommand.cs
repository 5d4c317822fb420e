/*
 * Command "priv_map_object_loot_take" that takes chest items by id. dropId carries the loot
 * model's onlineId, as supplied by NetworkPrivLootManager.
 */
using NativeAmf;
using SolleTo.Utils;

namespace RemoteDataModule
{
	public class PrivMapObjectLootTakeCommand : RemoteCommand
	{
		private int[] lootIds;
		private int dropId;

		public PrivMapObjectLootTakeCommand(int[] lootIds, int dropId)
		{
			this.lootIds = lootIds;
			this.dropId = dropId;
			cmd = "priv_map_object_loot_take";
		}

		public override AmfPtr Serialize()
		{
			source_ = NativeAmf.AmfPlugin.CreateNew();
			WriteIntArray("loot_ids", lootIds);
			WriteInt("drop_id", dropId);
			WriteString("cmd", cmd);
			return source_;
		}

		public override string ToString()
		{
			return string.Format("PrivMapObjectLootTakeCommand: dropId: {0};\n lootIds: {1}", dropId, lootIds.ArrayToString());
		}
	}
}
