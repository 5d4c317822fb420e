/*
 * Record of a gift from another player: the giver's game user id, name and level. It arrives in
 * player data, in the fb_received_gift push and in the synced fb_received_gifts dictionary.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class FbReceivedGiftMessage : RemoteMessage
    {
        public int fromUserId;
        public string name;
        public int level;

        public FbReceivedGiftMessage(int fromUserId, string name, int level)
        {
            this.fromUserId = fromUserId;
            this.name = name;
            this.level = level;
        }

        public FbReceivedGiftMessage() { } // Для десериализации

        public override void Deserialize()
        {
            fromUserId = GetInt("from_user_id");
            // The giver's id is also stored in the base class's intId. Only Deserialize sets
            // intId; the three-argument constructor does not, and Serialize writes only
            // from_user_id.
            intId = fromUserId;

            name = GetString("name");
            level = GetInt("level");
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            WriteInt("from_user_id", fromUserId);
            WriteString("name", name);
            WriteInt("level", level);

            return source_;
        }

        public override string ToString()
        {
            return string.Format("FbReceivedGiftMessage: fromUserId: {0}; name: {1}; level: {2};", fromUserId, name, level);
        }
    }
}
