namespace TargetDesignation3D
{
    /// <summary>
    /// How the pointer hides: it slides to its hidden position, shrinks, or fades.
    /// </summary>
    public enum DesignationHidingType
    {
        Shift,
        Scale,
        Alpha
    }
}
