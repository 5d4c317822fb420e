/*
 * Defines the AMF request that reports one destroyed private voxel, and the response that returns
 * loot for it. The request copies the coordinates out of the vector when it is built, so later
 * changes to that vector are not sent. It serializes them together with the voxel id and the
 * command name.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class PrivVoxelDestroyCommand : RemoteCommand
    {
        private int        x;
        private int        y;
        private int        z;
        private int        voxelId;

        public PrivVoxelDestroyCommand(int voxelId, IIntVector3 vector)
        {
            this.voxelId = voxelId;
            this.x = vector.X;
            this.y = vector.Y;
            this.z = vector.Z;
            this.cmd = "priv_voxel_destroy";
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();
            WriteInt("x", x);
            WriteInt("y", y);
            WriteInt("z", z);
            // The key "voxel_id" uses an underscore, unlike "voxelId" in PrivVoxelMessage. Each
            // key must match what the receiving side reads.
            WriteInt("voxel_id", voxelId);
            WriteString("cmd", cmd);
            return source_;
        }

        public override string ToString()
        {
            return string.Format("PrivVoxelDestroyCommand: x: {0}; y: {1}; z: {2}; voxelId: {3};", x, y, z, voxelId);
        }
    }
    
    public class PrivVoxelDestroyResponse : RemoteMessage
    {
        public PrivLootItemMessage[] lootList;

        public override void Deserialize()
        {
            // Loot is read under "loot_list". Serialize leaves the key out when the list is null.
            lootList = GetObjectArray<PrivLootItemMessage>("loot_list", true);
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();
            if (lootList != null)
                WriteObjectArray("loot_list", lootList);
            return source_;
        }

        public override string ToString()
        {
            return string.Format("PrivVoxelDestroyResponse:\n lootList: {0}", SolleTo.Utils.ArrayUtils.ArrayToString(lootList, "\n\t"));
        }
    }
}
