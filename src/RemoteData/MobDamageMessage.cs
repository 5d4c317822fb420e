/*
 * Message carrying a damage amount for a pers id, stored under pers_id and damage.
 */
using NativeAmf;
using SolleTo.Infrastructure;

namespace RemoteData
{	
    public class MobDamageMessage : RemoteMessage
	{
        public string persId;
		public int damage;
		
		public MobDamageMessage()
		{
            // Both constructors mark the message silent, so it is silent whether built for sending
            // or for deserializing.
            silent = true;
		}

		public MobDamageMessage(string persId, int damage)
		{
            this.persId = persId;
            this.damage = damage;
            silent = true;
		}

        public override void Deserialize()
        {
            persId = GetString("pers_id", true);
            damage = GetInt("damage", true);
        }

        public override AmfPtr Serialize()
        {
            source = AmfPlugin.CreateNew();
            WriteString("pers_id", persId);
            WriteInt("damage", damage);
            return source;
        }

        public override string ToString()
        {
            return string.Format("MobDamageMessage: persId: {0}; damage: {1};", persId, damage);
        }
	}


}
