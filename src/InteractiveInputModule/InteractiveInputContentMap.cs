/*
 * Reads the "player_interactive" content section into a static dictionary of interactive entries
 * keyed by integer before base deserialization runs.
 */
using System.Collections.Generic;
using SolleTo;
using SolleTo.Content;

namespace InteractiveInputModule
{
    public class InteractiveInputContentMap : ContentMapBase
    {
        public static IDictionary<int, PlayerInteractiveEntries> PlayerInteractive;

        public override void Deserialize()
        {
            PlayerInteractive = ReadInt<PlayerInteractiveEntries>("player_interactive");
            base.Deserialize();
        }
    }
}
