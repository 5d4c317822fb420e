/*
 * Loads the sounds table, keyed by id, and the sound settings into static fields that other code
 * reads once deserialization has run.
 */
using System.Collections.Generic;
using SolleTo.Content;

namespace SoundsModule
{
    public class SoundsContentMap : ContentMapBase
    {
        /// <summary>
        /// The sounds by id, from the "sounds" table.
        /// </summary>
        public static Dictionary<int, SoundsEntries> Sounds;

        public static SoundSettingsEntry SoundSettings;

        public override void Deserialize()
        {
            Sounds = ReadInt<SoundsEntries>("sounds");
            base.Deserialize();
        }

        public override void DeserializeSettings()
        {
            // A fresh settings entry replaces any earlier one on each call.
            SoundSettings = new SoundSettingsEntry();
            SoundSettings.Deserialize();
        }
    }
}
