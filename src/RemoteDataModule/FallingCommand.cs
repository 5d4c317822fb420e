/*
 * Sends the height of a fall with cmd "falling" and reads the FallingResponse, which reports the
 * health left and the damage taken. The command's height is fixed at construction, and the
 * response has two required integer keys.
 */
using NativeAmf;

namespace RemoteDataModule
{
    public class FallingCommand : RemoteCommand
    {
        private double height;

        public FallingCommand(double height)
        {
            this.height = height;
            cmd = "falling";
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            // Written as a double, so a fractional height is sent without rounding.
            WriteDouble("height", height);
            WriteString("cmd", cmd);

            return source_;
        }

        public override string ToString()
        {
            return $"FallingCommand: height: {height};";
        }
    }

    public class FallingResponse : RemoteMessage
    {
        public int health;
        public int damage;

        public FallingResponse(int health, int damage)
        {
            this.health = health;
            this.damage = damage;
        }

        public FallingResponse()
        {
        }

        public override void Deserialize()
        {
            // Both keys are read with the flag false, as required fields are throughout these
            // messages.
            health = GetInt("health", false);
            damage = GetInt("damage", false);
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            WriteInt("health", health);
            WriteInt("damage", damage);

            return source_;
        }

        public override string ToString()
        {
            return $"FallingResponse: health: {health}; damage: {damage};";
        }
    }
}
