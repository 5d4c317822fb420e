/*
 * Sends cmd "priv_damage_inflicted" with a damage amount and the health and armor values, all
 * three set once in the constructor and always written.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class PrivDamageInflictedCommand : RemoteCommand
    {
        /// <summary>
        /// Private with no setters, so an instance sends the same values on every Serialize call.
        /// </summary>
        private int damage;
        private int health;
        private int armor;

        public PrivDamageInflictedCommand(int damage, int health, int armor)
        {
            this.damage = damage;
            this.health = health;
            this.armor = armor;
            cmd = "priv_damage_inflicted";
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            WriteInt("damage", damage);
            WriteInt("health", health);
            WriteInt("armor", armor);
            WriteString("cmd", cmd);

            return source_;
        }

        public override string ToString()
        {
            return $"PrivDamageInflictedCommand: damage: {damage}; health: {health}; armor: {armor};";
        }
    }
}
