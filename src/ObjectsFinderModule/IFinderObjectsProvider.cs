/*
 * Visits the objects around a base object, within the given args, and passes each one to the
 * iterator callback.
 */
namespace ObjectsFinderModule
{
    public interface IFinderObjectsProvider
    {
        void IterateSurround(FinderObjectArgs args, FinderObject baseObject, System.Action<FinderObject> iterator);
    }
}
