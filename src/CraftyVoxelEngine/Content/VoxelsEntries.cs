/*
 * Holds one voxel content row. Deserialize fills the snake_case fields from content keys, with 0
 * or an empty string for missing columns, and copies id into intKey before calling
 * base.Deserialize. The PascalCase fields from Data onward are not set in this class. The boolean
 * properties at the end read single bits of Data's Flags, Logic and Options, so Data must be
 * assigned before they are used.
 */
using SolleTo;
using SolleTo.Utils;
using SoundsListModule;
using UnityEngine;

namespace CraftyVoxelEngine.Content
{
    public class VoxelsEntries : SolleTo.Content.ContentItem
    {
        public SoundsHolder sounds;

        public int    id;
        public int    model_id;
        public string title;
        public int    tool_type_id;
        public int    drop_artikul_id;
        public int    drop_bonus_id;
        public int    durability_type_id;
        public int    durability;
        public int    transparency;
        public int    texture_transparency;
        public string light_color;
        public int    logic_flags;
        public int    options_flags;
        public int    sound_group_id;
        public int    landing_sound_id;
        public int    map_restore_timeout;
        public int    restorable;

        /// <summary>
        /// Deserialize reads only durability_type_id, and this class never assigns this reference.
        /// </summary>
        public DurabilityTypesEntries durabilityType;

        /// <summary>
        /// The same columns under the names the PascalCase callers read.
        /// </summary>
        public int    Id                  { get { return id; } }
        public int    ModelId             { get { return model_id; } }
        public int    DropArtikulId       { get { return drop_artikul_id; } }
        public int    DropBonusId         { get { return drop_bonus_id; } }
        public int    TextureTransparency { get { return texture_transparency; } }
        public string LightColor          { get { return light_color; } }
        public int    LogicFlags          { get { return logic_flags; } }
        public int    OptionsFlags        { get { return options_flags; } }
        public int    MapRestoreTimeout   { get { return map_restore_timeout; } }
        public int    Restorable          { get { return restorable; } }

        /// <summary>
        /// Every boolean property below reads one of this value's Flags, Logic or Options bit
        /// fields.
        /// </summary>
        public BaseVoxelData Data;
        /// <summary>
        /// These fields are separate from the deserialized columns. For example, DropArtikulID and
        /// Durability are not kept in step with drop_artikul_id and durability.
        /// </summary>
        public int           SoundGroupDig;
        public int           SoundGroupPop;
        public int           SoundGroupStp;
        public float         ScaleInHand;
        public int           BuildingID;
        public int           DropArtikulID;
        public int           Durability;
        public int           DurabilityTypeID;

        public override void Deserialize()
        {
            id = TryGetInt(VoxelContentKeys.id, 0);
            intKey = id;
            model_id = TryGetInt(VoxelContentKeys.model_id, 0);
            title = TryGetString(VoxelContentKeys.title, string.Empty);
            tool_type_id = TryGetInt(VoxelContentKeys.tool_type_id, 0);
            drop_artikul_id = TryGetInt(VoxelContentKeys.drop_artikul_id, 0);
            drop_bonus_id = TryGetInt(VoxelContentKeys.drop_bonus_id, 0);
            durability_type_id = TryGetInt(VoxelContentKeys.durability_type_id, 0);
            durability = TryGetInt(VoxelContentKeys.durability, 0);
            transparency = TryGetInt(VoxelContentKeys.transparency, 0);
            texture_transparency = TryGetInt(VoxelContentKeys.texture_transparency, 0);
            light_color = TryGetString(VoxelContentKeys.light_color, string.Empty);
            logic_flags = TryGetInt(VoxelContentKeys.logic_flags, 0);
            options_flags = TryGetInt(VoxelContentKeys.options_flags, 0);
            sound_group_id = TryGetInt(VoxelContentKeys.sound_group_id, 0);
            landing_sound_id = TryGetInt(VoxelContentKeys.landing_sound_id, 0);
            map_restore_timeout = TryGetInt(VoxelContentKeys.map_restore_timeout, 0);
            restorable = TryGetInt(VoxelContentKeys.restorable, 0);

            base.Deserialize();
        }

        /// <summary>
        /// Each property here tests one bit index of Data.Flags, 0 through 4. They do not depend on
        /// the transparency or texture_transparency columns.
        /// </summary>
        public bool Transparency       { get { return BitMath.GetBit(Data.Flags, 0); } }

        public bool LightSource        { get { return BitMath.GetBit(Data.Flags, 1); } }

        public bool Interactive        { get { return BitMath.GetBit(Data.Flags, 2); } }

        public bool IsBox              { get { return BitMath.GetBit(Data.Flags, 3); } }

        public bool SplitBySides       { get { return BitMath.GetBit(Data.Flags, 4); } }
        

        /// <summary>
        /// Bit indexes 0 through 6 of Data.Logic hold placement and rotation rules. These
        /// properties never consult the logic_flags column read in Deserialize.
        /// </summary>
        public bool NotBuildOnGround   { get { return BitMath.GetBit(Data.Logic, 0); } }

        public bool NotBuildOnWallOrCeil { get { return BitMath.GetBit(Data.Logic, 1); } }

        public bool ChangeWhenCovered    { get { return BitMath.GetBit(Data.Logic, 2); } }

        public bool CanRotateInHand      { get { return BitMath.GetBit(Data.Logic, 3); } }

        public bool TorchRotation        { get { return BitMath.GetBit(Data.Logic, 4); } }

        public bool StairRotation        { get { return BitMath.GetBit(Data.Logic, 5); } }

        public bool Replaceble           { get { return BitMath.GetBit(Data.Logic, 6); } }


        /// <summary>
        /// Only bit indexes 0 and 1 of Data.Options are exposed, and options_flags is not read
        /// here.
        /// </summary>
        public bool NoCollide            { get { return BitMath.GetBit(Data.Options, 0); } }
        
        public bool NoCracks             { get { return BitMath.GetBit(Data.Options, 1); } }
        
    }
}
