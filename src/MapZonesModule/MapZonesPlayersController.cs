/*
 * Sets each player's zone-based conflict status on a repeating timer, from whether the player
 * stands in a PvP-allowed or PvP-forbidden zone.
 */
using SolleTo.Utils;
using PlayerModule;

namespace MapZonesModule
{
	public class MapZonesPlayersController : SharedObject
	{
		PlayerModelsHolder holder_;
		UnityTimer timer_;
		MapZonesManager zonesManager_;
		public MapZonesPlayersController()
		{
			
		}
		
		public override void Init()
		{
			this.GetSharedObject<PlayerModelsHolder>(out holder_);
			this.GetSharedObject<MapZonesManager>(out zonesManager_);
			// The timer repeats, and Tick also runs once right away so statuses are set before the
			// first timer completion.
			timer_ = this.GetSharedObject<UnityTimerManager>().SetTimer(1F, true);
			timer_.repeat = true;
			timer_.Completed += Tick;
			Tick();
		}
		
		public override void Dispose()
		{
			timer_.Stop();
		}

		void Tick()
		{
			for (int i = 0; i < holder_.PlayersList.Count; i++)
			{
				PlayerModel playerModel = holder_.PlayersList[i];
				// Stays null when no PvP zone contains the player; otherwise the first containing
				// allowed or forbidden zone in enumeration order decides, so for a player in
				// overlapping zones the earlier zone wins.
				bool? conflict = null;
				foreach (MapZone mapZone in zonesManager_.mapZones.Values)
				{
					if(mapZone.type == MapZonesTypes.PvpAllowd && mapZone.View.IsPointInside(playerModel.Position))
					{
						conflict = true;
						break;
					}
					if (mapZone.type == MapZonesTypes.PvpForbidden && mapZone.View.IsPointInside(playerModel.Position))
					{
						conflict = false;
						break;
					}
				}
				playerModel.conflictStatus.InConflictByZoneRules = conflict;
			}
		}
	}
}
