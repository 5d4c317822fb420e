/*
 * Command "priv_map_object_loot_create" asking the server to create private loot for one map
 * object, given by its id.
 */
using NativeAmf;

namespace RemoteDataModule
{
	public class PrivMapObjectLootCreateCommand : RemoteCommand
	{
		private int mapObjectId;

		public PrivMapObjectLootCreateCommand(int mapObjectId)
		{
			this.mapObjectId = mapObjectId;
			cmd = "priv_map_object_loot_create";
		}

		public override AmfPtr Serialize()
		{
			source_ = NativeAmf.AmfPlugin.CreateNew();
			WriteInt("map_object_id", mapObjectId);
			WriteString("cmd",cmd);
			return source_;
		}

		public override string ToString()
		{
			return string.Format("PrivMapObjectLootCreateCommand: mapObjectId: {0};", mapObjectId);
		}
	}
}
