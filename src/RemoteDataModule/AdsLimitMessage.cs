/*
 * Holds an ads limit state: a ctime integer and an optional view count, stored under the ctime and
 * view_cnt AMF keys. Serialize always writes ctime.
 */
using SolleTo.Utils;
using NativeAmf;

namespace RemoteDataModule
{
    public class AdsLimitMessage : RemoteMessage
    {
        public int ctime;

        /// <summary>
        /// A null value means the count is absent rather than zero, so Serialize leaves out the
        /// view_cnt key.
        /// </summary>
        public int? viewCount;

        public AdsLimitMessage(int ctime)
        {
            this.ctime = ctime;
        }

        public AdsLimitMessage() { }

        public override void Deserialize()
        {
            ctime = GetInt("ctime", false);
            viewCount = GetIntNullable("view_cnt");
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();
            WriteInt("ctime", ctime);
            if (viewCount != null)
            {
                WriteInt("view_cnt", viewCount.Value);
            }
            return source_;
        }

        public override string ToString()
        {
            return string.Format("AdsLimitMessage: ctime: {0}; viewCount: {1};", ctime, viewCount);
        }
    }
}
