/*
 * Reports a missed attack with cmd "miss" and an optional shot count, and reads the MissResponse,
 * whose only content is an optional weapons array.
 */
using NativeAmf;
using SolleTo.Utils;

namespace RemoteDataModule
{
    public class MissCommand : RemoteCommand
    {
        /// <summary>
        /// Left null, the shots key is omitted; any set value, including 0, is written.
        /// </summary>
        public int? shots;

        public MissCommand()
        {
            cmd = "miss";
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            if (shots != null)
            {
                WriteInt("shots", (int) shots);
            }
            WriteString("cmd", cmd);

            return source_;
        }

        public override string ToString()
        {
            return $"MissCommand: shots: {shots};";
        }
    }

    public class MissResponse : RemoteMessage
    {
        public WeaponMessage[] weapons;

        public MissResponse()
        {
        }

        public override void Deserialize()
        {
            // When weapons is null, Serialize writes no keys at all.
            weapons = GetObjectArray<WeaponMessage>("weapons", true);
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            if (weapons != null)
            {
                WriteObjectArray("weapons", weapons);
            }

            return source_;
        }

        public override string ToString()
        {
            return $"MissResponse:\n weapons: {ArrayUtils.ArrayToString(weapons, "\n\t")}";
        }
    }
}
