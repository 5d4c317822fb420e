/*
 * Supplies the search's start node and its first neighbours. The start is one hidden location
 * object that points back to this provider, so expanding it calls IterateSurround here. That step
 * offers only the nearest radio node when one exists. Otherwise it offers the nearest start
 * location on the current map near the player, followed by the world map node.
 */
using System;
using PlayerModule.MyPlayer;

namespace ObjectsFinderModule
{
    public class InitialFinderObjectsProvider : BaseFinderObjectsProvider
    {
        private readonly FinderObject initialFinderObject_;
        private readonly MyPlayerModel myPlayerModel_;

        public InitialFinderObjectsProvider()
        {
            Shared.Get(out myPlayerModel_);
            initialFinderObject_ = new FinderObject
            {
                ObjectType = FinderObject.LocationType,
                ObjectsProvider = this,
                Hidden = true
            };
        }

        /// <summary>
        /// Returns the same instance on every call rather than one from the object pool.
        /// </summary>
        public FinderObject GetNearestObject()
        {
            return initialFinderObject_;
        }

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, Action<FinderObject> iterator)
        {
            var radioButtonProvider = objectsProviderManager_.Get<RadioButtonFinderObjectsProvider>();
            var radioNode = radioButtonProvider.GetNearestNode(args);
            if (radioNode != null)
            {
                iterator.SafeInvoke(radioNode);
                return;
            }
            
            var startLocationProvider = objectsProviderManager_.Get<StartLocationFinderObjectsProvider>();
            var locationObject = startLocationProvider.GetNearestObject(locationModel_.MapId, 0, myPlayerModel_.model.Position);
            iterator.SafeInvoke(locationObject);
            
            var worldMapProvider = objectsProviderManager_.Get<WorldMapButtonFinderObjectsProvider>();
            var worldMapNode = worldMapProvider.GetNearestNode();
            iterator.SafeInvoke(worldMapNode);
        }
    }
}
