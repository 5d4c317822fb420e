/*
 * Loads the generic_windows table into the static GenericWindows dictionary, keyed by int, then
 * runs the base deserialization; readers see it only after this.
 */
using System.Collections.Generic;
using SolleTo.Content;

namespace GenericWindowsModule
{
    /// <summary>
    /// The procedural windows table.
    /// </summary>
    public class GenericWindowsContentMap : ContentMapBase
    {
        public static Dictionary<int, GenericWindowsEntries> GenericWindows;

        public override void Deserialize()
        {
            GenericWindows = ReadInt<GenericWindowsEntries>("generic_windows");
            base.Deserialize();
        }
    }
}
