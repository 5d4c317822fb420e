/*
 * Provides the world map button node and, from it, the point that marks the player on the world
 * map. The button node is created once and reused, and its cost is refreshed from CostData on each
 * GetNearestNode call. IterateSurround yields nothing while the world map is disabled.
 */
using System;
using WorldMapModule;

namespace ObjectsFinderModule
{
    public class WorldMapButtonFinderObjectsProvider : BaseFinderObjectsProvider
    {
        private readonly WorldMapController worldMapController_;
        private readonly FinderObject worldMapButtonFinderObject_;

        public WorldMapButtonFinderObjectsProvider()
        {
            Shared.Get(out worldMapController_);

            var finderObject = new FinderObject();
            finderObject.ObjectType = ObjectsFinderConstants.FinderObjectType.WorldMapButton;
            finderObject.ObjectsProvider = this;
            finderObject.Hidden = false;
            worldMapButtonFinderObject_ = finderObject;
        }

        public FinderObject GetNearestNode()
        {
            worldMapButtonFinderObject_.Cost = objectsProviderManager_.CostData.worldMapButton;
            return worldMapButtonFinderObject_;
        }

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, Action<FinderObject> iterator)
        {
            if (!worldMapController_.enable)
                return;

            var provider = objectsProviderManager_.Get<WorldMapFinderObjectsProvider>();
            // GetNearestObject returns null when the loaded map has no content entry or no spawn
            // points, and that null is still passed to the iterator.
            FinderObject nearestNode = provider.GetNearestObject();
            iterator.SafeInvoke(nearestNode);
        }
    }
}
