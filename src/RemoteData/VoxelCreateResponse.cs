/*
 * An AMF message with no fields: deserializing reads nothing, and serializing returns a newly
 * created empty AMF object.
 */
using NativeAmf;

namespace RemoteData
{
    public class VoxelCreateResponse : RemoteMessage
    {
        public VoxelCreateResponse()
        {
        }

        public override void Deserialize()
        {

        }
        public override AmfPtr Serialize()
        {
            source = NativeAmf.AmfPlugin.CreateNew();
            return source;
        }

        public override string ToString()
        {
            return string.Format("VoxelCreateResponse:");
        }
    }
}
