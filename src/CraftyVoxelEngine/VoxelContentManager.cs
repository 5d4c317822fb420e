/*
 * Turns loaded voxel content records into engine voxel data. Init must run first so that the
 * engine reference is set. PreloadVoxelsData builds a BaseVoxelData for each entry and copies the
 * durability sounds and drop fields onto the entry. AssignVoxelsData must run after it, because it
 * collects those Data objects into an array indexed by voxel id and passes the array to the engine
 * settings.
 */
using System;
using System.Linq;
using SolleTo;
using SolleTo.Infrastructure;
using CraftyVoxelEngine.Content;
using UnityEngine;

namespace CraftyVoxelEngine
{
    public class VoxelContentManager : SharedObject
    {
        private VoxelEngine engine_;

        public override void Init()
        {
            GetSharedObject(out engine_);
        }

        /// <summary>
        /// An unknown voxel id has no loot. A known voxel has loot if either its drop artikul id or
        /// its drop bonus id is non-zero.
        /// </summary>
        public static bool IsVoxelHaveLoot(int voxel)
        {
            VoxelsEntries value;
            if (VoxelContentMap.Voxels.TryGetValue(voxel, out value))
            {
                return value.DropArtikulId != 0 || value.DropBonusId != 0;
            }
            return false;
        }

        public void PreloadVoxelsData()
        {
            foreach (VoxelsEntries value in VoxelContentMap.Voxels.Values)
            {
                BaseVoxelData item = new BaseVoxelData
                {
                    Logic = value.LogicFlags,
                    Options = value.OptionsFlags,
                    LightColor = ParseLight(value.LightColor)
                };
                // This override runs before the flag bits are set, so this voxel also gets bit 1.
                if (value.Id == 531)
                {
                    item.LightColor = new Color(1f, 0f, 0f);
                }
                item.ModelID = value.ModelId;
                item.VoxelID = value.Id;
                item.VoxelGroup = 0;
                // Bit 0 marks transparency, bit 1 a non-clear light colour and bit 5 texture
                // transparency. Other bits keep whatever item.Flags already held.
                item.Flags = BitMath.SetBit(item.Flags, 0, value.transparency != 0);
                item.Flags = BitMath.SetBit(item.Flags, 1, item.LightColor != Color.clear);
                item.Flags = BitMath.SetBit(item.Flags, 5, value.TextureTransparency != 0);
                value.Data = item;
                // The sound groups are zeroed first, so an entry without a durability type ends
                // with 0. With a durability type, pop and step both take the move group.
                value.SoundGroupDig = 0;
                value.SoundGroupPop = 0;
                value.SoundGroupStp = 0;
                if (value.durabilityType != null)
                {
                    value.SoundGroupDig = value.durabilityType.DigSoundGroupId;
                    value.SoundGroupPop = value.durabilityType.MoveSoundGroupId;
                    value.SoundGroupStp = value.durabilityType.MoveSoundGroupId;
                    value.DurabilityTypeID = value.durabilityType.Id;
                }
                value.ScaleInHand = 0f;
                value.BuildingID = 0;
                value.DropArtikulID = value.DropArtikulId;
                value.Durability = value.durability;
            }
        }

        public void AssignVoxelsData()
        {
            // The array length is the largest id plus one. For example, ids 1, 2 and 5 give length
            // 6, with slots 0, 3 and 4 left at their default, and an empty map gives length 1.
            int id = 0;
            foreach (VoxelsEntries value in VoxelContentMap.Voxels.Values)
            {
                id = Mathf.Max(id, value.Id);
            }
            id += 1;
            BaseVoxelData[] array = new BaseVoxelData[id];
            foreach (VoxelsEntries value in VoxelContentMap.Voxels.Values)
            {
                array[value.Id] = value.Data;
            }
            engine_.settings.SetVoxelsData(array);
        }

        private Color32 ParseLight(string color)
        {
            Color32 result = Color.clear;
            if (string.IsNullOrEmpty(color))
            {
                return result;
            }
            color = color.ToUpper();
            // Text that is not hex makes int.Parse throw. Lengths other than 6 or 8 still parse
            // but return clear. "FF8000" gives r 255, g 128 and b 0, with alpha left at 0 from
            // Color.clear.
            int packed = int.Parse(color, System.Globalization.NumberStyles.HexNumber);
            if (color.Length == 6)
            {
                result.r = (byte)((packed >> 16) & 0xFF);
                result.g = (byte)((packed >> 8) & 0xFF);
                result.b = (byte)((packed >> 0) & 0xFF);
            }
            if (color.Length == 8)
            {
                result.r = (byte)((packed >> 24) & 0xFF);
                result.g = (byte)((packed >> 16) & 0xFF);
                result.b = (byte)((packed >> 8) & 0xFF);
                result.a = (byte)((packed >> 0) & 0xFF);
            }
            return result;
        }
    }
}
