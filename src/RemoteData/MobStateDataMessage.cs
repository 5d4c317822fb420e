/*
 * State entry for one mob, sent in batches inside MobStatesCommand by TcpIpMobsOnlineJunkHeavy.
 * The fields are nullable so a partial state can be expressed. ToString prints null values as
 * empty text.
 */
using NativeAmf;
using SolleTo.Infrastructure;

namespace RemoteData
{	
    public class MobStateDataMessage : RemoteMessage
	{	
        public string mobPersId;
        public int? action;
        public int? selectedArtikulId;
		public VectorMessage position;
        public VectorMessage rotation;
        public int? immune;

        public MobStateDataMessage()
        {
        }

        public MobStateDataMessage(string mobPersId)
        {
            this.mobPersId = mobPersId;
        }

        public override void Deserialize()
        {
            mobPersId = GetString("mob_pers_id");
            action = GetIntNullable("action");
            selectedArtikulId = GetIntNullable("selected_artikul_id");
            position = GetObject<VectorMessage>("position", true);
            rotation = GetObject<VectorMessage>("rotation", true);
            immune = GetIntNullable("immune");
        }

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteString("mob_pers_id", mobPersId);
            // Null fields are left out of the AMF object instead of being written as zero. Only
            // mob_pers_id is always written.
            if (action != null)
            {
                WriteInt("action", action.Value);
            }
            if (selectedArtikulId != null)
            {
                WriteInt("selected_artikul_id", selectedArtikulId.Value);
            }
            if (position != null)
            {
                WriteObject("position", position);
            }
            if (rotation != null)
            {
                WriteObject("rotation", rotation);
            }
            if (immune != null)
            {
                WriteInt("immune", immune.Value);
            }
			return source;
		}
		
		public override string ToString()
		{
            return string.Format("MobStateDataMessage: mobPersId: {0}; action: {1}; selectedArtikulId: {2}; position: {3}; rotation: {4}; immune: {5};",
                mobPersId, action, selectedArtikulId, position, rotation, immune);
		}
    }
}
