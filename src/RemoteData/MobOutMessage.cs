/*
 * Carries the persistent id of a mob leaving. The handler clears that mob's owner and removes its
 * model; unknown ids change nothing.
 */
using NativeAmf;
using SolleTo.Infrastructure;

namespace RemoteData
{	
    public class MobOutMessage : RemoteMessage
	{	
		public string mobPersId;

        public MobOutMessage()
		{
		}

        public MobOutMessage(string mobPersId)
		{
            this.mobPersId = mobPersId;
		}

        public override void Deserialize()
        {
            mobPersId = GetString("mob_pers_id");
        }

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteString("mob_pers_id", mobPersId);
			return source;
		}

        public override string ToString()
        {
            return string.Format("MobOutMessage: mobPersId: {0};", mobPersId);
        }
	}
}
