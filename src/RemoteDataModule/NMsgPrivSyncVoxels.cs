/*
 * Defines the AMF request that asks for the private voxel sync, and the response carrying the
 * voxel list that PrivVoxelsSpawnController.PrivVoxelsSyncReceived turns into spawn entries. The
 * request writes only its command name.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class PrivSyncVoxelsCommand : RemoteCommand
    {
        public PrivSyncVoxelsCommand()
        {
            cmd = "priv_sync_voxels";
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();
            WriteString("cmd", cmd);
            return source_;
        }

        public override string ToString()
        {
            return string.Format("PrivSyncVoxelsCommand:");
        }
    }
    
    public class PrivSyncVoxelsResponse : RemoteMessage
    {
        public PrivVoxelMessage[] voxelList;
        
        public override void Deserialize()
        {
            // Read under "voxel_list", the same key Serialize writes. Serialize leaves the key out
            // when the list is null.
            voxelList = GetObjectArray<PrivVoxelMessage>("voxel_list", true);
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();
            if (voxelList != null)
                WriteObjectArray("voxel_list", voxelList);
            return source_;
        }

        public override string ToString()
        {
            return string.Format("PrivSyncVoxelsResponse:\n voxelList: {0}", SolleTo.Utils.ArrayUtils.ArrayToString(voxelList, "\n\t"));
        }
    }
}
