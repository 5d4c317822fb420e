/*
 * Sends a multi-target hit with cmd "hit_multi" and reads the HitMultiResponse to it. The command
 * always carries the target ids and adds a direction, an animation number, a headshots array and a
 * single headshot value, each only when it is set. The response has a required list of
 * DamageMessage entries and an optional weapons array.
 */
using NativeAmf;
using RemoteData;
using SolleTo.Utils;

namespace RemoteDataModule
{
    public class HitMultiCommand : RemoteCommand
    {
        /// <summary>
        /// Set only through the constructor; the fields below are public and are read by Serialize,
        /// so assign them before calling it.
        /// </summary>
        private string[] targets;

        public VectorMessage direction;

        public int? animNumber;
        public int[] headshots;
        /// <summary>
        /// headshots and headshot are separate keys, each written on its own, so both, one or
        /// neither may be sent.
        /// </summary>
        public int? headshot;

        public HitMultiCommand(string[] targets)
        {
            this.targets = targets;
            cmd = "hit_multi";
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            // targets has no null check and is always written.
            WriteStringArray("targets", targets);
            if (direction != null)
            {
                WriteObject("direction", direction);
            }
            if (animNumber != null)
            {
                WriteInt("anim_number", (int)animNumber);
            }
            if (headshots != null)
            {
                WriteIntArray("headshots", headshots);
            }
            if (headshot != null)
            {
                WriteInt("headshot", (int)headshot);
            }
            WriteString("cmd", cmd);

            return source_;
        }

        public override string ToString()
        {
            return $"HitMultiCommand: direction: {direction}; animNumber: {animNumber}; headshot: {headshot};\n" +
                   $" targets: {ArrayUtils.ArrayToString(targets, "\n\t")}\n headshots: {ArrayUtils.ArrayToString(headshots, "\n\t")}";
        }
    }

    public class HitMultiResponse : RemoteMessage
    {
        public DamageMessage[] damageList;
        public WeaponMessage[] weapons;

        public HitMultiResponse(DamageMessage[] damageList)
        {
            this.damageList = damageList;
        }

        public HitMultiResponse()
        {
        }

        public override void Deserialize()
        {
            damageList = GetObjectArray<DamageMessage>("damage_list", false);
            // weapons is optional, while damage_list is read with the flag false.
            weapons = GetObjectArray<WeaponMessage>("weapons", true);
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            WriteObjectArray("damage_list", damageList);
            if (weapons != null)
            {
                WriteObjectArray("weapons", weapons);
            }

            return source_;
        }

        public override string ToString()
        {
            return $"HitMultiResponse:\n damageList: {ArrayUtils.ArrayToString(damageList, "\n\t")}\n weapons: {ArrayUtils.ArrayToString(weapons, "\n\t")}";
        }
    }
}
