/*
 * Names the three Unity frame callbacks a handler can run on.
 */
namespace SolleTo.Infrastructure
{
    public enum UnityEventType
    {
        Update,
        FixedUpdate,
        LateUpdate
    }
}
