/*
 * A map zone that, when entered, opens the world map with a state change, the player at the map
 * center and no animation.
 */
namespace WorldMapModule
{
    public class ExitMapZone : MapZonesModule.MapZone
    {
        private readonly WorldMapController worldMapController_;

        public ExitMapZone()
        {
            Shared.TryGet(out worldMapController_);
        }

        protected override void OnEnter()
        {
            worldMapController_.ShowWorldMap(changeState: true, placePlayerAtMapCenter: true, animated: false);
        }
    }
}
