/*
 * Sends an attack by a mob with cmd "mob_attack": the mob's character id, the weapon id and the
 * target ids, plus an optional direction.
 */
using NativeAmf;
using RemoteData;
using SolleTo.Utils;

namespace RemoteDataModule
{
    public class MobAttackCommand : RemoteCommand
    {
        /// <summary>
        /// These three are fixed at construction and always written; only direction may be left
        /// out.
        /// </summary>
        private string mobPersId;
        private int weaponId;
        private string[] targets;

        public VectorMessage direction;

        public MobAttackCommand(string mobPersId, int weaponId, string[] targets)
        {
            this.mobPersId = mobPersId;
            this.weaponId = weaponId;
            this.targets = targets;
            cmd = "mob_attack";
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            WriteString("mob_pers_id", mobPersId);
            WriteInt("weapon_id", weaponId);
            // targets is written with no null check, as in HitMultiCommand.
            WriteStringArray("targets", targets);
            if (direction != null)
            {
                WriteObject("direction", direction);
            }
            WriteString("cmd", cmd);

            return source_;
        }

        public override string ToString()
        {
            return $"MobAttackCommand: mobPersId: {mobPersId}; weaponId: {weaponId}; direction: {direction};\n" +
                   $" targets: {ArrayUtils.ArrayToString(targets, "\n\t")}";
        }
    }
}
