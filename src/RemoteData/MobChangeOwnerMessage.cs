/*
 * Message naming a mob's persistent id and its new owner id, stored under mob_pers_id and
 * owner_id. NetworkMobsPlayersManager applies it through UpdateOwner.
 */
using NativeAmf;
using SolleTo.Infrastructure;

namespace RemoteData
{	
    public class MobChangeOwnerMessage : RemoteMessage
	{	
		public string mobPersId;
		public string ownerId;

        public MobChangeOwnerMessage()
		{
		}

        public MobChangeOwnerMessage(string mobPersId, string ownerId)
		{
            this.mobPersId = mobPersId;
			this.ownerId = ownerId;
		}

        public override void Deserialize()
        {
            mobPersId = GetString("mob_pers_id");
            ownerId = GetString("owner_id");
        }

		public override AmfPtr Serialize()
		{
			// Each Serialize call starts a fresh AMF object in source and returns it.
			source = AmfPlugin.CreateNew();
			WriteString("mob_pers_id", mobPersId);
            WriteString("owner_id", ownerId);
            return source;
		}
		
		public override string ToString()
		{
            return string.Format("MobChangeOwnerMessage: mobPersId: {0}; ownerId: {1};", mobPersId, ownerId);
		}
	}


}
