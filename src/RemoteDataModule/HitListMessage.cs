/*
 * Describes one hit by an actor at a given time, together with the damage it caused. time, actor
 * and damage_list are required; artikul_id and direction are optional and are written only when
 * set.
 */
using NativeAmf;
using RemoteData;
using SolleTo.Utils;

namespace RemoteDataModule
{
    public class HitListMessage : RemoteMessage
    {
        public double time;
        public string actor;
        /// <summary>
        /// Each DamageMessage entry carries its own target, amounts and optional per-stat
        /// breakdown.
        /// </summary>
        public DamageMessage[] damageList;
        public int? artikulId;
        public VectorMessage direction;

        public HitListMessage(double time, string actor, DamageMessage[] damageList)
        {
            this.time = time;
            this.actor = actor;
            this.damageList = damageList;
        }

        public HitListMessage()
        {
        }

        public override void Deserialize()
        {
            time = GetDouble("time", false);
            actor = GetString("actor", false);
            damageList = GetObjectArray<DamageMessage>("damage_list", false);
            // Read into an int? with GetIntNullable, which pairs with the null check in Serialize.
            artikulId = GetIntNullable("artikul_id");
            direction = GetObject<VectorMessage>("direction", true);
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            WriteDouble("time", time);
            WriteString("actor", actor);
            // Written without a null check, unlike artikul_id and direction, because Deserialize
            // treats it as required.
            WriteObjectArray("damage_list", damageList);
            if (artikulId != null)
            {
                WriteInt("artikul_id", (int)artikulId);
            }
            if (direction != null)
            {
                WriteObject("direction", direction);
            }

            return source_;
        }

        public override string ToString()
        {
            return $"HitListMessage: time: {time}; actor: {actor}; artikulId: {artikulId}; direction: {direction};\n" +
                   $" damageList: {ArrayUtils.ArrayToString(damageList, "\n\t")}";
        }
    }
}
