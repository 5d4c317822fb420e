/*
 * Defines both directions of a death: DeathCommand is sent with cmd "death" and an optional
 * by_resource value, and DeathMessage is the notice received about a character's death.
 * DeathMessage reads two required keys and six optional ones. Serialize writes each optional key
 * only when its field is not null, so a round trip keeps absent keys absent.
 */
using NativeAmf;
using RemoteData;
using SolleTo.Utils;

namespace RemoteDataModule
{
    public class DeathCommand : RemoteCommand
    {
        /// <summary>
        /// Nullable, so leaving it unset omits by_resource from the command instead of sending a
        /// zero.
        /// </summary>
        public int? byResource;

        public DeathCommand()
        {
            cmd = "death";
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            if (byResource != null)
            {
                WriteInt("by_resource", (int) byResource);
            }
            // The cmd key is written after the payload, as in the other commands.
            WriteString("cmd", cmd);

            return source_;
        }

        public override string ToString()
        {
            return $"DeathCommand: byResource: {byResource};";
        }
    }

    public class DeathMessage : RemoteMessage
    {
        public string persId;
        public int? byResource;
        public string reason;
        public string actor;
        public VectorMessage spawnPosition;
        public VectorMessage spawnRotation;
        public InstanceLootMessage[] lootList;
        public ExpItemMessage[] expData;

        /// <summary>
        /// Sets only the two required fields; the rest stay null, so Serialize writes just pers_id
        /// and reason.
        /// </summary>
        public DeathMessage(string persId, string reason)
        {
            this.persId = persId;
            this.reason = reason;
        }

        public DeathMessage()
        {
        }

        public override void Deserialize()
        {
            persId = GetString("pers_id", false);
            // Read into an int? with GetIntNullable, which pairs with the null check in Serialize.
            byResource = GetIntNullable("by_resource");
            reason = GetString("reason", false);
            actor = GetString("actor", true);
            spawnPosition = GetObject<VectorMessage>("spawn_position", true);
            spawnRotation = GetObject<VectorMessage>("spawn_rotation", true);
            // Loot and experience lists are optional arrays, and each element is read as its own
            // message type, for example ExpItemMessage for exp_data.
            lootList = GetObjectArray<InstanceLootMessage>("loot_list", true);
            expData = GetObjectArray<ExpItemMessage>("exp_data", true);
        }

        public override AmfPtr Serialize()
        {
            source_ = AmfPlugin.CreateNew();

            WriteString("pers_id", persId);
            if (byResource != null)
            {
                WriteInt("by_resource", (int) byResource);
            }
            WriteString("reason", reason);
            if (actor != null)
            {
                WriteString("actor", actor);
            }
            if (spawnPosition != null)
            {
                WriteObject("spawn_position", spawnPosition);
            }
            if (spawnRotation != null)
            {
                WriteObject("spawn_rotation", spawnRotation);
            }
            if (lootList != null)
            {
                WriteObjectArray("loot_list", lootList);
            }
            if (expData != null)
            {
                WriteObjectArray("exp_data", expData);
            }
            
            return source_;
        }

        public override string ToString()
        {
            return $"DeathMessage: persId: {persId}; byResource: {byResource}; reason: {reason}; actor: {actor};" +
                   $" spawnPosition: {spawnPosition}; spawnRotation: {spawnRotation};\n lootList: {ArrayUtils.ArrayToString(lootList, "\n\t")}\n" +
                   $" expData: {ArrayUtils.ArrayToString(expData, "\n\t")}";
        }
    }
}
