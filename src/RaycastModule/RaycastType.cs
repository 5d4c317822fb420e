/*
 * Raycast layers with values 0, 1, 2, used as bit shifts in RaycastTypeMask.
 */
namespace RaycastModule
{
    public enum RaycastType
    {
        UI,
        Physics,
        Voxels
    }
}
