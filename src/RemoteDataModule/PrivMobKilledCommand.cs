/*
 * Sends cmd "priv_mob_killed" with the mob id, the map mob id and the map mob behavior id, all
 * fixed at construction, plus an optional position.
 */
using NativeAmf;
using RemoteData;

namespace RemoteDataModule
{
    public class PrivMobKilledCommand : RemoteCommand
    {
        private int mobId;
        private int mapMobId;
        private int mapMobBehaviorId;

        /// <summary>
        /// Public, unlike the ids, so it can be set after construction; Serialize writes it only
        /// when it is not null.
        /// </summary>
        public VectorMessage position;

        public PrivMobKilledCommand(int mobId, int mapMobId, int mapMobBehaviorId)
        {
            this.mobId = mobId;
            this.mapMobId = mapMobId;
            this.mapMobBehaviorId = mapMobBehaviorId;
            cmd = "priv_mob_killed";
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            // The three ids are plain ints, so they are always written, even when 0.
            WriteInt("mob_id", mobId);
            WriteInt("map_mob_id", mapMobId);
            WriteInt("map_mob_behavior_id", mapMobBehaviorId);
            if (position != null)
            {
                WriteObject("position", position);
            }
            WriteString("cmd", cmd);

            return source_;
        }

        public override string ToString()
        {
            return $"PrivMobKilledCommand: mobId: {mobId}; mapMobId: {mapMobId}; mapMobBehaviorId: {mapMobBehaviorId}; position: {position};";
        }
    }
}
