namespace CraftyVoxelEngine.Editor
{
    /// <summary>
    /// The kinds of additional editor, by the type an editor gives.
    /// </summary>
    public static class Editors
    {
        public const int Zones = 1;
        public const int SpawnPoints = 2;

        /// <summary>
        /// The title the editor HUD shows for an editor type.
        /// </summary>
        public static string TypeToString(int editorType)
        {
            switch (editorType)
            {
                case Zones:
                    return "Zones";
                case SpawnPoints:
                    return "Spawn points";
                default:
                    return "Editor " + editorType;
            }
        }
    }
}
