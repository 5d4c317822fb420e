/*
 * Reports a character's health after a fall. It is received as the "player_falling" event and,
 * unlike FallingResponse, names the character by pers_id and gives no damage.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class PlayerFallingMessage : RemoteMessage
    {
        public string persId;
        public int health;

        public PlayerFallingMessage(string persId, int health)
        {
            this.persId = persId;
            this.health = health;
        }

        public PlayerFallingMessage()
        {
        }

        public override void Deserialize()
        {
            // Both keys are required on read.
            persId = GetString("pers_id", false);
            health = GetInt("health", false);
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            WriteString("pers_id", persId);
            WriteInt("health", health);

            return source_;
        }

        public override string ToString()
        {
            return $"PlayerFallingMessage: persId: {persId}; health: {health};";
        }
    }
}
