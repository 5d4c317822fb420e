/*
 * Requirement keyed IN_MAP_ZONE, checked as a boolean and tracked by
 * MapZoneRequirementTaskController. It has no title and no numeric value, can never be crafted,
 * and its finder object id is the requirement id unchanged.
 */
using System;
using UnityEngine;
using SolleTo.Requirements;

namespace MapZonesModule {
	public class MapZoneRequirement : IRequirement {
		public static bool DEBUG = true;


		#region IRequirement
		public bool IsMultiTask { get { return false; } }

		public RequirementCheckType CheckType { get { return RequirementCheckType.Boolean; } }

		public string Key { get { return "IN_MAP_ZONE"; } }
		public int ObjectType { get { return 9; } }



		public string GetItemTitle(int id) { return string.Empty; }


		public RequirementTaskController GetTask() { return new MapZoneRequirementTaskController(); }


		public bool TryGetValue(int id, out int value) {
			value = 0;

			return false;
		}

		public bool TryGetFinderObject(int id, out int objectId) {
			objectId = id;

			return true;
		}

		public bool CanCraft(int id) {
			return false;
		}
		#endregion
	}
}
