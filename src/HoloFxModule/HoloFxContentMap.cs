/*
 * Loads the holograms table into the static Holograms dictionary, keyed by int, before the base
 * deserialization step.
 */
using System.Collections.Generic;
using SolleTo.Content;

namespace HoloFxModule
{
    /// <summary>
    /// The hologram table.
    /// </summary>
    public class HoloFxContentMap : ContentMapBase
    {
        public static Dictionary<int, HologramsEntries> Holograms;

        public override void Deserialize()
        {
            Holograms = ReadInt<HologramsEntries>("holograms");
            base.Deserialize();
        }
    }
}
