using System;
using System.Collections.Generic;
using System.Linq;
using MobsModule.Content;
using RemoteData;
using UnityEngine;

namespace MobsGridModule
{
	/// <summary>
	/// The mobs grid of each map, built from the map mob behaviours: a cell for each grid square with
	/// mobs, with their count and their levels (held within the grid settings' bounds).
	/// </summary>
	public class MobsGridManager : SharedObject
	{
		private readonly Dictionary<int, MobsGridMessage> grids_ = new Dictionary<int, MobsGridMessage>();

		public event Action LoadingComplete;

		public void LoadAllMobsGrids()
		{
			var model = GetSharedObject<MobsGridModel>();
			var levels = new Dictionary<int, Dictionary<Vector3, List<int>>>();
			foreach (var behavior in MobsContentMap.MapMobBehaviors.Values)
			{
				if (behavior.MapMob == null || behavior.Mob == null)
				{
					continue;
				}
				Dictionary<Vector3, List<int>> cells;
				if (!levels.TryGetValue(behavior.MapMob.map_id, out cells))
				{
					levels[behavior.MapMob.map_id] = cells = new Dictionary<Vector3, List<int>>();
				}
				Vector3 cell = model.ToGridCell(behavior.SpawnPosition);
				List<int> cellLevels;
				if (!cells.TryGetValue(cell, out cellLevels))
				{
					cells[cell] = cellLevels = new List<int>();
				}
				cellLevels.Add(Mathf.Clamp(behavior.Mob.level, MobsGridContentMap.MobsGrid.minMobsLevel, MobsGridContentMap.MobsGrid.maxMobsLevel));
			}
			grids_.Clear();
			foreach (var map in levels)
			{
				grids_[map.Key] = new MobsGridMessage(map.Value.Select(cell => new MobsGridCellMessage(cell.Value.Min(), cell.Value.Average(), cell.Value.Max(),
					new VectorMessage(cell.Key), cell.Value.Count)).ToArray());
			}
			LoadingComplete.SafeInvoke();
		}

		/// <summary>
		/// Null for a map with no mobs.
		/// </summary>
		public MobsGridMessage GetGridForMap(int mapId)
		{
			MobsGridMessage grid;
			grids_.TryGetValue(mapId, out grid);
			return grid;
		}

		/// <summary>
		/// The cell of the map's grid the position lies in; null where the grid has no mobs.
		/// </summary>
		public MobsGridCellMessage GetMapCellByPosition(int mapId, Vector3 position)
		{
			var grid = GetGridForMap(mapId);
			if (grid == null)
			{
				return null;
			}
			var cell = GetSharedObject<MobsGridModel>().ToGridCell(position);
			return grid.cells.FirstOrDefault(c => c.position.ToVector3() == cell);
		}
	}
}
