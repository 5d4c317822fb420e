namespace MapsModule
{
	/// <summary>
	/// Maps and spawn points by id, and the location they make.
	/// </summary>
	public static class MapUtils
	{
		/// <summary>
		/// Makes the spawn point's map the current location, with the player at that point.
		/// </summary>
		public static void AssignLocationDataBySpawnPoint(int spawnPointId)
		{
			var spawnPoint = MapsModuleContentMap.MapSpawnPoints[spawnPointId];
			var locationModel = Shared.Get<LocationModel>();
			locationModel.MapId = spawnPoint.map_id;
			locationModel.SpawnPointId = spawnPoint.id;
		}

		/// <summary>
		/// The game state of the current location's map: a map with a PvP mode setting is the prime
		/// game, any other the island.
		/// </summary>
		public static void SetNextGameStateByMap()
		{
			MapsEntries map;
			MapsModuleContentMap.Maps.TryGetValue(Shared.Get<LocationModel>().MapId, out map);
			Shared.Get<GameModel>().CurrentGameStateType = map != null && map.ModeSettingId > 0 ? GameStateType.Prime : GameStateType.Island;
		}

		/// <summary>
		/// The island's map, or null.
		/// </summary>
		public static MapsEntries GetIslandMap()
		{
			foreach (var map in MapsModuleContentMap.Maps.Values)
			{
				if (map.Island)
				{
					return map;
				}
			}
			return null;
		}

		/// <summary>
		/// The first opened spawn point of the map, by id; false when the map has none.
		/// </summary>
		public static bool TryGetSpawnPoint(int mapId, out int spawnPointId)
		{
			spawnPointId = 0;
			foreach (var spawnPoint in MapsModuleContentMap.MapSpawnPoints.Values)
			{
				if (spawnPoint.map_id == mapId && spawnPoint.opened == 1 && (spawnPointId == 0 || spawnPoint.id < spawnPointId))
				{
					spawnPointId = spawnPoint.id;
				}
			}
			return spawnPointId != 0;
		}
	}
}
