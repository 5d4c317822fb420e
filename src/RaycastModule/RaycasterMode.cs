namespace RaycastModule
{
    /// <summary>
    /// How many rays a dispersion raycast sends: one, one and four cones, or one and eight cones.
    /// </summary>
    public enum RaycasterMode
    {
        Normal,
        AllIn,
        ThreeRingsConcentric
    }
}
