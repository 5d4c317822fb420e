/*
 * Carries the outcome of damage on one target: the damage dealt, the health and armor left, and an
 * optional breakdown by stat. Deserialize fills the fields from the received keys, and Serialize
 * builds a new AMF object from them and returns it. It is read as the elements of the
 * HitListMessage and HitMultiResponse damage lists, and on its own as the "damage" event.
 */
using NativeAmf;
using SolleTo.Utils;

namespace RemoteDataModule
{
    public class DamageMessage : RemoteMessage
    {
        public string target;
        public int damage;
        public int health;
        public int armor;

        /// <summary>
        /// Optional: it is read with the flag set to true, and Serialize writes it only when it is
        /// not null, so null means the key was absent.
        /// </summary>
        public DamageTypeMessage[] damageTypes;

        public DamageMessage(string target, int damage, int health, int armor)
        {
            this.target = target;
            this.damage = damage;
            this.health = health;
            this.armor = armor;
        }

        public DamageMessage()
        {
        }

        public override void Deserialize()
        {
            target = GetString("target", false);
            damage = GetInt("damage", false);
            health = GetInt("health", false);
            armor = GetInt("armor", false);
            damageTypes = GetObjectArray<DamageTypeMessage>("damage_types", true);
        }

        public override AmfPtr Serialize()
        {
            // Each call first puts a new AMF object in source_, the writes below fill it, and that
            // same field is returned, so the caller gets the object just built.
            source_ = AmfPlugin.CreateNew();

            WriteString("target", target);
            WriteInt("damage", damage);
            WriteInt("health", health);
            WriteInt("armor", armor);
            if (damageTypes != null)
            {
                WriteObjectArray("damage_types", damageTypes);
            }

            return source_;
        }

        public override string ToString()
        {
            return $"DamageMessage: target: {target}; damage: {damage}; health: {health}; armor: {armor};\n" +
                   $" damageTypes: {ArrayUtils.ArrayToString(damageTypes, "\n\t")}";
        }
    }
}
