/*
 * Command "priv_loot_take" that sends the ids of loose loot items to take. It is serialized as the
 * id array followed by the command name.
 */
using NativeAmf;
using SolleTo.Utils;

namespace RemoteDataModule
{
	public class PrivLootTakeCommand : RemoteCommand
	{
		private int[] lootIds;

		public PrivLootTakeCommand(int[] lootIds)
		{
			this.lootIds = lootIds;
			cmd = "priv_loot_take";
		}

		public override AmfPtr Serialize()
		{
			source_ = NativeAmf.AmfPlugin.CreateNew();
			WriteIntArray("loot_ids", lootIds);
			WriteString("cmd",cmd);
			return source_;
		}

		public override string ToString()
		{
			return string.Format("PrivLootTakeCommand:\n lootIds: {0}", lootIds.ArrayToString());
		}
	}
}
