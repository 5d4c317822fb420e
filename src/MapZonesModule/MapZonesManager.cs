/*
 * Owns the live zones of the current map. After data load it clears them and rebuilds one MapZone
 * and MapZoneView for each content entry of the location's map. Debug views are used in editor
 * mode, and transition zones also get collider prefabs. TryZoneAction then checks every zone
 * against a position. Zones are indexed by the view data's id for lookup and removal, and each
 * removal disposes the zone and its view.
 */
using System;
using System.Collections.Generic;
using SolleTo.Infrastructure;
using SolleTo.Requirements;
using MapsModule;
using PlayerModule.MyPlayer;
using UnityEngine;
using PrefabsManager = SolleTo.Infrastructure.PrefabsManager;

namespace MapZonesModule
{
	public class MapZonesManager : SharedObject
	{
		public DicList<int, MapZone> mapZones {
			get;
			private set;
		}
	
		/// <summary>
		/// Chosen in Init from DeveloperSettings.debugZones; AddZone reads it.
		/// </summary>
		public bool EditorMode;
		
		public event Action OnZonesLoaded;
	
		private GameModel gameModel_;
		private LocationModel locationModel_;
		private MapZoneTypesManager mapZoneTypesManager_;
		private PrefabsManager prefabsManager_;
		
		public MapZonesManager()
		{
			
		}
		
		/// <summary>
		/// Registers only the type registry; InitModuleCurrent registers the manager and both
		/// controllers on the layer given to it.
		/// </summary>
		public static void InitModulePermanent(int layer)
		{
			Shared.Add<MapZoneTypesManager>(layer);
		}

		public static void InitModuleCurrent(int layer)
		{
			Shared.Add<MapZonesManager>(layer);
			Shared.Add<MapZonesPlayersController>(layer);
			Shared.Add<MapZonesMyPlayerController>(layer);
		}

		public override void Init()
		{
			mapZones = new DicList<int, MapZone>();
			EditorMode = false;
			if (DeveloperSettings.debugZones)
			{
				EditorMode = true;
			}
			RequirementModel requirementModel;
			// The zone requirement is added only when a RequirementModel is registered.
			if (this.TrtGetSharedObject<RequirementModel>(out requirementModel))
			{
				requirementModel.AddRequirement(new MapZoneRequirement());
			}
			this.GetSharedObject<LocationModel>(out locationModel_);
			this.GetSharedObject<MapZoneTypesManager>(out mapZoneTypesManager_);
		}

		public override void OnDataLoaded()
		{
			this.GetSharedObject<GameModel>(out gameModel_);
			this.GetSharedObject<PrefabsManager>(out prefabsManager_);
			// The prefab holder must be loaded before zones are built, since AddZone instantiates
			// debug and collider prefabs through prefabsManager_.
			prefabsManager_.Load(PrefabHolders.MapZonesPrefabsHolder);
			HandleMapFileChanged();
		}

		public override void Dispose()
		{
			ClearZones();
		}
		
		public MapZone AddMapZone(MapZoneView zoneView)
		{
			int zoneType = zoneView.Data.zone_type_id;
			MapZone mapZone = mapZoneTypesManager_.CreateZone(zoneType);
			mapZone.SetView(zoneView);
			// The key is the data id, the same one DeleteMapZone uses to remove the entry.
			mapZones.Add(mapZone.View.Data.id, mapZone);
			return mapZone;
		}
		
		public MapZoneView AddZone(MapZonesEntries zoneData)
		{
			MapZoneView mapZoneView;
			if (EditorMode)
			{
				MapZoneDebugView debugZone = new MapZoneDebugView();
				debugZone.Init(zoneData);
				debugZone.BuildDebugHierarchy(prefabsManager_.Instantiate<DebugZoneViewHierarchy>(PrefabNames.DebugZoneView));
				mapZoneView = debugZone;
				// The debug object is named from id and title, e.g. id 12 with title Gate gives
				// "MapZone 12 Gate".
				debugZone.DebugHierarchy.name = string.Format("MapZone {0} {1}", zoneData.id, zoneData.title);
			}
			else
			{
				mapZoneView = new MapZoneView();
			}
			mapZoneView.Init(zoneData);
			// Only transition-type zones get a collider object.
			if (zoneData.zone_type_id == MapZoneTypeId.TRANSITION)
			{
				mapZoneView.SetCollider(prefabsManager_.Instantiate<ColliderZoneViewHierarchy>(PrefabNames.ColliderZoneView));
			}
			AddMapZone(mapZoneView);
			return mapZoneView;
		}
		
		public void DeleteMapZone(MapZoneView zoneView)
		{
			foreach (MapZone mapZone in mapZones.Values)
			{
				if (mapZone.View != zoneView)
				{
					continue;
				}
				// Returning right after the deletion stops the loop from enumerating the
				// collection it just changed.
				DeleteMapZone(mapZone);
				return;
			}
		}

		public void DeleteMapZone(MapZone zone)
		{
			mapZones.Remove(zone.View.Data.id);
			zone.Dispose();
		}
		
		public void DeleteZone(MapZoneView zoneView)
		{
			// Dropping the content entry keeps a later HandleMapFileChanged from recreating this
			// zone.
			MapsModuleContentMap.MapZones.Remove(zoneView.Data.intKey);
			DeleteMapZone(zoneView);
		}
		public void ClearZones()
		{
			foreach (MapZone mapZone in mapZones.Values)
			{
				// Each zone unhooks and disposes its view before the collection is emptied.
				mapZone.Dispose();
			}
			mapZones.Clear();
		}
		
		public MapZone GetMapZone(int zoneId)
		{
			MapZone result;
			mapZones.TryGetValue(zoneId, out result);
			return result;
		}
		
		void LoadZonesOfMap(int mapId)
		{
			foreach (MapZonesEntries mapZone in MapsModuleContentMap.MapZones.Values)
			{
				if (mapZone.map_id != mapId)
				{
					continue;
				}
				AddZone(mapZone);
			}
			// Fires even when the map has no zones.
			Extensions.SafeInvoke(OnZonesLoaded);
		}
		
		public MapZone GetZone(int type, Vector3 position)
		{
			foreach (MapZone mapZone in mapZones.Values)
			{
				// The first match in enumeration order is returned; null when none contains the
				// point.
				if (mapZone.type != type || !mapZone.View.IsPointInside(position))
				{
					continue;
				}
				return mapZone;
			}
			return null;
		}
		
		public void TryZoneAction(Vector3 position)
		{
			// Positions reported before the level is loaded change no zone's state.
			if (!gameModel_.levelLoaded)
			{
				return;
			}
			foreach (MapZone mapZone in mapZones.Values)
			{
				// Every zone is tested on every call, so overlapping zones can all be active at
				// once; a zone that does not contain the point gets an exit call, which does
				// nothing unless it was active.
				if (mapZone.View.IsPointInside(position))
				{
					mapZone.DoInsideAction();
					continue;
				}
				mapZone.DoExitAction();
			}
		}
		
		public void HandleMapFileChanged()
		{
			ClearZones();
			// A MapId of 0 or less leaves no zones loaded.
			if (locationModel_.MapId > 0)
			{
				LoadZonesOfMap(locationModel_.MapId);
			}
		}
	}
}
