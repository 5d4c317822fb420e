/*
 * Where a ray starts: world point, screen, or camera; WorldPoint is default.
 */
namespace RaycastModule
{
    public enum RaycastOrigin
    {
        WorldPoint,
        Screen,
        Camera
    }
}
