/*
 * Warns the local player who is heading off the map. The constructor reads the map centre from map
 * data and keeps zero if the entry or its value is missing. On entering and on each inside update,
 * the zone checks whether the player moved away from that centre since the last check. If so, it
 * shows a localised warning popup. It then blocks further warnings until a one-second timer
 * completes.
 */
using UnityEngine;
using PlayerModule.MyPlayer;
using PopUpModule;
using SolleTo.Utils;
using MapsModule;

namespace MapZonesModule {
	public class WarningMapZone : MapZone {
		public WarningMapZone() {
			allowWarningMessage_ = true;

			Shared.Get(out unityTimerManager_, SharedLayer.Tick);
			Shared.Get(out popUpManager_);
			Shared.Get(out myPlayerModel_);

			LocationModel locationModel;
			Shared.Get(out locationModel);

			center_ = Vector3.zero;

			MapsEntries map;
			if (MapsModuleContentMap.Maps.TryGetValue(locationModel.MapId, out map)) {
				if (! string.IsNullOrEmpty(map.center_position)) {
					center_= Vector3Utils.SafeParse(map.center_position, ';');
				}
			}
		}


		private UnityTimerManager unityTimerManager_;
		private MyPlayerModel myPlayerModel_;
		private PopUpManager popUpManager_;

		private bool allowWarningMessage_;

		private UnityTimer timer_;

		private Vector3 center_;
		private Vector3 lastPlayerRange_ = Vector3.zero;

		/// <summary>
		/// Compares horizontal distance from the centre along whichever axis is larger now.
		/// Example: centre (0,0,0), last range x 10, player at x 12, z 5 gives x as the dominant
		/// axis and 12 &gt; 10, so the result is true. A zero centre always counts as closer to the
		/// edge.
		/// </summary>
		private bool IsPlayerCloserToAdge() {
			if (center_ == Vector3.zero) {
				return true;
			}

			Vector3 playerPos = myPlayerModel_.model.Position;
			Vector3 playerRange = Vector3.zero;

			playerRange.x = Mathf.Abs(playerPos.x - center_.x);
			playerRange.z = Mathf.Abs(playerPos.z - center_.z);

			bool result = false;
			if (playerRange.x > playerRange.z) {
				result = playerRange.x > lastPlayerRange_.x;
			} else {
				result = playerRange.z > lastPlayerRange_.z;
			}

			// Saved on every call, so each check measures against the previous call. The first
			// call compares with zero, so any nonzero dominant distance returns true.
			lastPlayerRange_ = playerRange;

			return result;
		}

		private void TryToShowWarning() {
			if (! allowWarningMessage_) {
				return;
			}

			// Cleared before the timer starts so further calls within the second show nothing.
			allowWarningMessage_ = false;
			timer_ = unityTimerManager_.SetTimer(1f);
			timer_.Completed += OnTimerCompleted;

			popUpManager_.AddWarningMessage(Localisations.Get("UI_You_Are_Leaving_Map"));
		}

		#region MapZone
		protected override void OnEnter() {
			if (IsPlayerCloserToAdge()) {
				TryToShowWarning();
			}
		}

		protected override void OnInside() {
			if (IsPlayerCloserToAdge()) {
				TryToShowWarning();
			}
		}

		private void OnTimerCompleted() {
			// Unsubscribes and drops the timer before re-enabling warnings, so the next warning
			// starts a fresh timer.
			timer_.Completed -= OnTimerCompleted;
			timer_ = null;

			allowWarningMessage_ = true;
		}
		#endregion
	}
}
