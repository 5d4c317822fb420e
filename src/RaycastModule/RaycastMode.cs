/*
 * Three ray modes; Ray0 is zero and the default value.
 */
namespace RaycastModule
{
    public enum RaycastMode
    {
        Ray0,
        Ray5,
        Ray9
    }
}
