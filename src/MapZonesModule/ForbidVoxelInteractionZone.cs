/*
 * Map zone that forbids building and digging voxels inside its bounds. The constructor registers
 * validators with the shared voxel interaction logic, and Dispose removes them.
 */
using System;
using UnityEngine;
using MapsModule;
using CraftyVoxelEngine;

namespace MapZonesModule {
	public class ForbidVoxelInteractionZone : MapZone {
		/// <summary>
		/// Read both at construction and at disposal, so changing it while a zone is alive leaves
		/// registration and removal out of step.
		/// </summary>
		public static bool validationEnabled = true;

		private readonly VoxelInteraction voxelInteraction_;

		public ForbidVoxelInteractionZone() {
			Shared.TryGet(out voxelInteraction_);

			if (validationEnabled) {
				voxelInteraction_.logic.AddBuildValidator(BuildValidator);
				voxelInteraction_.logic.AddDigValidator(DigValidator);
			}
		}


		#region IValidation
		/// <summary>
		/// Rejects a voxel whose key, as a vector, lies inside the zone view. The error is reported
		/// only when the caller did not ask for a silent check.
		/// </summary>
		private bool BuildValidator(bool silent, VoxelKey globalKey) {
			if (View.IsPointInside(globalKey.ToVector())) {
				if (! silent) {
					Exc.Report(3355);
				}

				return false;
			}

			return true;
		}

		private bool DigValidator(bool silent, VoxelKey globalKey) {
			if (View.IsPointInside(globalKey.ToVector())) {
				if (! silent) {
					Exc.Report(3358);
				}

				return false;
			}

			return true;
		}
		#endregion


		#region IDisposable
		public override void Dispose() {
			if (validationEnabled) {
				voxelInteraction_.logic.RemoveBuildValidator(BuildValidator);
				voxelInteraction_.logic.RemoveDigValidator(DigValidator);
			}

			base.Dispose();
		}
		#endregion
	}
}
