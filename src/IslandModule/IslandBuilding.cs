using BuildingsModule;
using UnityEngine;

namespace IslandModule
{
    /// <summary>
    /// A building standing on the island: its entry and the place of its terminal.
    /// </summary>
    public class IslandBuilding
    {
        public BuildingsEntries Data { get; set; }
        public Vector3 TerminalPosition { get; set; }
    }
}
