/*
 * Holds the map sync reply as an AMF message: a count and an array of chunk diffs. Both are
 * written and read under the keys count and chunks.
 */
using NativeAmf;

namespace RemoteData
{
    public class SyncMapResponse : RemoteMessage
    {
        public int count;
        public ChunkDiffMessage[] chunks;

        public SyncMapResponse() { }

        public SyncMapResponse(int count, ChunkDiffMessage[] chunks)
        {
            this.count = count;
            this.chunks = chunks;
        }

        public override void Deserialize()
        {
            count = GetInt("count", false);
            chunks = GetObjectArray<ChunkDiffMessage>("chunks", true);
        }

        public override AmfPtr Serialize()
        {
            source = NativeAmf.AmfPlugin.CreateNew();


            // These keys must match the ones Deserialize reads for the message to round-trip.
            WriteInt("count", count);
            WriteObjectArray("chunks", chunks);


            return source;
        }

        public override string ToString()
        {
            // Only count is printed; the chunk array is left out of the text.
            return string.Format("SyncMapResponse: count: {0};", count);
        }
    }
}
