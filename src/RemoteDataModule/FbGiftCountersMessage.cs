/*
 * Gift counter record used in three places: the send-gift reply, the synced player data and a
 * server push. It holds limit time, limit count and bonus count under snake_case keys.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class FbGiftCountersMessage : RemoteMessage
    {
        public int limitTime;
        public int limitCount;
        public int bonusCount;

        public FbGiftCountersMessage(int limitTime, int limitCount, int bonusCount)
        {
            this.limitTime = limitTime;
            this.limitCount = limitCount;
            this.bonusCount = bonusCount;
        }

        /// <summary>
        /// Leaves all three counters at 0 until Deserialize fills them.
        /// </summary>
        public FbGiftCountersMessage() { }

        /// <summary>
        /// Each counter is read and written as an int under the same key in both directions.
        /// </summary>
        public override void Deserialize()
        {
            limitTime = GetInt("limit_time");
            limitCount = GetInt("limit_count");
            bonusCount = GetInt("bonus_count");
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            WriteInt("limit_time", limitTime);
            WriteInt("limit_count", limitCount);
            WriteInt("bonus_count", bonusCount);

            return source_;
        }

        public override string ToString()
        {
            return string.Format("FbGiftCountersMessage: limitTime: {0}; limitCount: {1}; bonusCount: {2};", limitTime, limitCount, bonusCount);
        }
    }
}
