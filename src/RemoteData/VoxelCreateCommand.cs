using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// A voxel the player built: the artikul it came from, the slot that held it, where, and its
	/// rotation when it has one.
	/// </summary>
	public class VoxelCreateCommand : RemoteCommand
	{
		public int artikulId;
		public string slotName;
		public VoxelKey globalKey;
		public byte? rotation;

		public VoxelCreateCommand(int artikulId, string slotName, VoxelKey globalKey)
		{
			this.artikulId = artikulId;
			this.slotName = slotName;
			this.globalKey = globalKey;
			cmd = "voxel_create";
		}

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteInt("artikul_id", artikulId);
			if (slotName != null)
			{
				WriteString("slot", slotName);
			}
			WriteInt("x", globalKey.x);
			WriteInt("y", globalKey.y);
			WriteInt("z", globalKey.z);
			if (rotation.HasValue)
			{
				WriteInt("rotation", rotation.Value);
			}
			WriteString("cmd", cmd);
			return source;
		}

		public override string ToString()
		{
			return string.Format("VoxelCreateCommand: artikulId: {0}; slot: {1}; key: {2}; rotation: {3};", artikulId, slotName, globalKey, rotation);
		}
	}
}
