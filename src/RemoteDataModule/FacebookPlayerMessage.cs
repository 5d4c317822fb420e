/*
 * Server record of a game player linked to a Facebook id: name, level, Facebook id, game user id
 * and last gift time. Deserialize and Serialize use the same five snake_case keys, so the two
 * directions match field for field. The network controller passes these records to
 * FacebookController.UpdateFriends, both in batches and one at a time.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class FacebookPlayerMessage : RemoteMessage
    {
        public string playerName;
        public int level;
        public string facebookId;
        public int userId;
        public int lastGiftTime;

        /// <summary>
        /// Sets all five fields. The parameterless constructor leaves them at their defaults for
        /// Deserialize to fill.
        /// </summary>
        public FacebookPlayerMessage(string playerName, int level, string facebookId, int userId, int lastGiftTime)
        {
            this.playerName = playerName;
            this.level = level;
            this.facebookId = facebookId;
            this.userId = userId;
            this.lastGiftTime = lastGiftTime;
        }
        
        // Для десериализации
        public FacebookPlayerMessage() { }

        public override void Deserialize()
        {
            playerName = GetString("player_name");
            level = GetInt("level");
            facebookId = GetString("facebook_id");
            userId = GetInt("user_id");
            lastGiftTime = GetInt("last_gift_time");
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            WriteString("player_name", playerName);
            WriteInt("level", level);
            WriteString("facebook_id", facebookId);
            WriteInt("user_id", userId);
            WriteInt("last_gift_time", lastGiftTime);

            return source_;
        }

        public override string ToString()
        {
            return string.Format("FacebookPlayerMessage: playerName: {0}; level: {1}; facebookId: {2}; userId: {3}; lastGiftTime: {4};", playerName, level, facebookId, userId, lastGiftTime);
        }
    }
}
