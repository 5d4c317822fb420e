/*
 * Names the stages a shared object context passes through.
 */
namespace SolleTo.Infrastructure.SharedObjectsModule
{
    public enum SharedContextState
    {
        Init,
        DataLoaded,
        Reset
    }
}
