using System;

namespace ObjectsFinderModule
{
    /// <summary>
    /// Base of the providers: the provider manager (its pool and costs) and the location.
    /// </summary>
    public abstract class BaseFinderObjectsProvider : IFinderObjectsProvider
    {
        protected readonly ObjectsProviderManager objectsProviderManager_;
        protected readonly LocationModel locationModel_;

        protected BaseFinderObjectsProvider()
        {
            Shared.Get(out objectsProviderManager_);
            Shared.Get(out locationModel_);
        }

        public abstract void IterateSurround(FinderObjectArgs args, FinderObject baseObject, Action<FinderObject> iterator);
    }
}
