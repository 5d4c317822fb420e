/*
 * Base for raycasters that wrap another raycaster. TypeMask and Priority are forwarded, so the
 * wrapper is filtered and ordered exactly like the raycaster it wraps.
 */
namespace RaycastModule
{
    /// <summary>
    /// A raycaster that sends its rays through another one.
    /// </summary>
    public abstract class RaycasterDecorator<TResult> : Raycaster<TResult>
        where TResult : System.IComparable<TResult>
    {
        protected readonly Raycaster<TResult> wrapRaycaster_;

        protected RaycasterDecorator(Raycaster<TResult> wrapRaycaster)
        {
            wrapRaycaster_ = wrapRaycaster;
        }

        public override RaycastTypeMask TypeMask { get { return wrapRaycaster_.TypeMask; } }

        public override int Priority { get { return wrapRaycaster_.Priority; } }
    }
}
