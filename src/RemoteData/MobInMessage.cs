/*
 * Wraps one MobMessage under the key mob. NetworkMobsPlayersManager ignores it when mob is null
 * and otherwise spawns or updates that mob.
 */
using NativeAmf;
using SolleTo.Infrastructure;

namespace RemoteData
{	
    public class MobInMessage : RemoteMessage
	{	
		public MobMessage mob;

        public MobInMessage()
		{
		}

        public MobInMessage(MobMessage mob)
		{
            this.mob = mob;
		}

        public override void Deserialize()
        {
            mob = GetObject<MobMessage>("mob");
        }

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteObject("mob", mob);
			return source;
		}

        public override string ToString()
        {
            return string.Format("MobInMessage: mob: {0};", mob);
        }
	}
}
