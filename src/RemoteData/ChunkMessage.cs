/*
 * Carries a chunk's integer x, y, z coordinates as an AMF message. The coordinates are copied from
 * an integer vector or read back by Deserialize under the same keys that Serialize writes.
 */
using NativeAmf;

namespace RemoteData
{
    public class ChunkMessage : RemoteMessage
    {
        public int x;
        public int y;
        public int z;

        public ChunkMessage() { }
        public ChunkMessage(IIntVector3 vector)
        {
            x = vector.X;
            y = vector.Y;
            z = vector.Z;
        }

        public override void Deserialize()
        {
            x = GetInt("x", false);
            y = GetInt("y", false);
            z = GetInt("z", false);
        }

        public override AmfPtr Serialize()
        {
            // Each call creates a new AMF object and stores it in source, replacing any earlier
            // one before the three values are written.
            source = NativeAmf.AmfPlugin.CreateNew();

            WriteInt("x", x);
            WriteInt("y", y);
            WriteInt("z", z);

            return source;
        }

        public override string ToString()
        {
            return string.Format("ChunkMessage: x: {0}; y: {1}; z: {2};", x, y, z);
        }
    }
}
