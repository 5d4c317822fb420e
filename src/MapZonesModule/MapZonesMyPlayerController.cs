/*
 * Runs zone checks for the local player: after data load it subscribes to
 * MyPlayerModel.MovedShiftDistance and sends the player's position to
 * MapZonesManager.TryZoneAction.
 */
using PlayerModule.MyPlayer;
using UnityEngine;

namespace MapZonesModule
{
	public class MapZonesMyPlayerController : SharedObject
	{
		MapZonesManager manager_;
		MyPlayerModel myPlayerModel_;
		public MapZonesMyPlayerController()
		{
			
		}
		
		public override void Dispose()
		{
			myPlayerModel_.MovedShiftDistance -= HandleOnMovedShiftDistance;
		}

		public override void OnDataLoaded()
		{
			this.GetSharedObject<MyPlayerModel>(out myPlayerModel_);
			this.GetSharedObject<MapZonesManager>(out manager_);
			myPlayerModel_.MovedShiftDistance += HandleOnMovedShiftDistance;
		}

		void HandleOnMovedShiftDistance()
		{
			// While the player is disabled, invisible or has input turned off by game state, no
			// check runs, so zones neither enter nor exit.
			if (!myPlayerModel_.Enable || !myPlayerModel_.model.resultVisibility.Visible || !myPlayerModel_.input.EnabledByGameState)
			{
				return;
			}
			manager_.TryZoneAction(myPlayerModel_.model.Position);
		}
	}
}
