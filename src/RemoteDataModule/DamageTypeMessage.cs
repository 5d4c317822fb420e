/*
 * Holds one component of damage, a stat id and its amount, as listed in DamageMessage.damageTypes
 * and also received on its own as the "damage_type" event. Both keys are read with the flag false
 * and written on every Serialize.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class DamageTypeMessage : RemoteMessage
    {
        public string statId;
        public int damage;

        public DamageTypeMessage(string statId, int damage)
        {
            this.statId = statId;
            this.damage = damage;
        }

        public DamageTypeMessage()
        {
        }

        public override void Deserialize()
        {
            statId = GetString("stat_id", false);
            damage = GetInt("damage", false);
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            WriteString("stat_id", statId);
            WriteInt("damage", damage);

            return source_;
        }

        public override string ToString()
        {
            return $"DamageTypeMessage: statId: {statId}; damage: {damage};";
        }
    }
}
