namespace RaycastModule
{
    /// <summary>
    /// The engine layers of the game's colliders.
    /// </summary>
    public static class LayerManager
    {
        /// <summary>
        /// The layer of the other players' bodies.
        /// </summary>
        public const int CHARACTERS_LAYER = 12;

        /// <summary>
        /// The characters' layers (12 and 14), which the aim probes.
        /// </summary>
        public const int CHARACTERS_SERVICE_LAYERS = (1 << CHARACTERS_LAYER) | (1 << 14);
    }
}
