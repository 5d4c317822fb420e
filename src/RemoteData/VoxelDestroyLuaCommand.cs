using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// A voxel the player destroyed: where, of which kind of destruction (type), and the voxel's id
	/// when it is known.
	/// </summary>
	public class VoxelDestroyLuaCommand : RemoteCommand
	{
		public int type;
		public VoxelKey globalKey;
		public int? voxelId;

		public VoxelDestroyLuaCommand(int type, VoxelKey globalKey)
		{
			this.type = type;
			this.globalKey = globalKey;
			cmd = "voxel_destroy";
		}

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteInt("type", type);
			WriteInt("x", globalKey.x);
			WriteInt("y", globalKey.y);
			WriteInt("z", globalKey.z);
			if (voxelId.HasValue)
			{
				WriteInt("voxel_id", voxelId.Value);
			}
			WriteString("cmd", cmd);
			return source;
		}

		public override string ToString()
		{
			return string.Format("VoxelDestroyLuaCommand: type: {0}; key: {1}; voxelId: {2};", type, globalKey, voxelId);
		}
	}
}
