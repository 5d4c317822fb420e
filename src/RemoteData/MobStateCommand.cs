/*
 * Silent mob_state command for one map mob, carrying its action, selected artikul, position and
 * rotation. The fields are set only through the constructor. Unlike MobStateDataMessage, Serialize
 * always writes every field, with the command name last.
 */
using NativeAmf;
using SolleTo.Infrastructure;

namespace RemoteData
{	
    public class MobStateCommand : RemoteCommand
	{	
        private int mapMobId;
        private int action;
        private int selectedArtikulId;
		private VectorMessage position;
        private VectorMessage rotation;

        public MobStateCommand(int mapMobId, int action, int selectedArtikulId, VectorMessage position, VectorMessage rotation)
        {
            this.mapMobId = mapMobId;
			this.action = action;
			this.selectedArtikulId = selectedArtikulId;
            this.position = position;
            this.rotation = rotation;
            cmd = "mob_state";
            silent = true;
        }

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteInt("map_mob_id", mapMobId);
			WriteInt("action", action);
            WriteInt("selected_artikul_id", selectedArtikulId);
            WriteObject("position", position);
            WriteObject("rotation", rotation);
			WriteString("cmd", cmd);
			return source;
		}
		
		public override string ToString()
		{
            return string.Format("MobStateCommand: mapMobId: {0}; action: {1}; selectedArtikulId: {2}; position: {3}; rotation: {4};",
                mapMobId, action, selectedArtikulId, position, rotation);
		}
	}
}
