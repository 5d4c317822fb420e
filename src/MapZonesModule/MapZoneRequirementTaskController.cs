/*
 * Task controller for a map-zone requirement. Init looks up the zone by id in the shared
 * MapZonesManager and forwards each Stayed event as a change. An unknown id leaves it inert, and
 * Dispose unsubscribes.
 */
using UnityEngine;
using SolleTo.Requirements;

namespace MapZonesModule {
	public class MapZoneRequirementTaskController : RequirementTaskController {
		private MapZone mapZone_;

		public MapZoneRequirementTaskController() { }

		public override void Init(int id) {
			MapZonesManager manager;
			Shared.Get(out manager);

			mapZone_ = manager.GetMapZone(id);

			if (mapZone_ != null) {
				mapZone_.Stayed += InvokeChanged;
			}
		}

		public override void Dispose() {
			if (mapZone_ != null) {
				mapZone_.Stayed -= InvokeChanged;
			}

			base.Dispose();
		}
	}
}
