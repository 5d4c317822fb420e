/*
 * Describes one destroyed voxel as carried over AMF: its id, integer coordinates and destroy time.
 * PrivSyncVoxelsResponse and PrivVoxelsListener both read it. One constructor builds it from a
 * vector; the empty one exists so Deserialize can fill it.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class PrivVoxelMessage : RemoteMessage
    {
        public int voxelId;
        public int x, y, z;
        public int destroyTime;

        public PrivVoxelMessage(int voxelId, int destroyTime, IIntVector3 vector)
        {
            this.voxelId = voxelId;
            this.destroyTime = destroyTime;
            this.x = vector.X;
            this.y = vector.Y;
            this.z = vector.Z;
        }

        public PrivVoxelMessage()
        {
        }

        public override void Deserialize()
        {
            // Serialize writes these same camelCase keys, so a round trip keeps every field.
            voxelId = GetInt("voxelId");
            intId = voxelId;
            x = GetInt("x");
            y = GetInt("y");
            z = GetInt("z");
            destroyTime = GetInt("destroyTime");
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();
            WriteInt("voxelId", voxelId);
            WriteInt("x", x);
            WriteInt("y", y);
            WriteInt("z", z);
            WriteInt("destroyTime", destroyTime);
            return source_;
        }

        public override string ToString()
        {
            return string.Format("PrivVoxelMessage: voxelId: {0}; x: {1}; y: {2}; z: {3}; destroyTime: {4};",
                voxelId, x, y, z, destroyTime);
        }
    }
}
