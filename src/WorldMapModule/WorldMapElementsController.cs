/*
 * Owns the world map elements for the world view or one location and decides each frame which of
 * them need graphics. CreateElements clears old elements, filters world map entries for the
 * location and builds one element per supported entry type. HandleUpdate runs on the Update event,
 * and whenever the map panel has moved it rebuilds a screen box in panel space and passes it to
 * every element. Icon clicks are forwarded through IconClicked, and icon anchor positions can be
 * looked up by entry id. Dispose unsubscribes from Update and disposes every element.
 */
using System;
using System.Collections.Generic;
using SolleTo.Infrastructure;
using SolleTo.Utils;
using UnityEngine;

namespace WorldMapModule
{
	public class WorldMapElementsController : IDisposable
	{
		/// <summary>
		/// Last panel position seen by HandleUpdate; null forces the next call to recompute.
		/// </summary>
		private Vector3? center_;
		private Bounds localScreenBounds_;

		private List<WorldMapElement> elements_ = new List<WorldMapElement>();
		/// <summary>
		/// Icons are also in elements_; this list serves the id lookups and click wiring.
		/// </summary>
		private List<WorldMapIconElement> icons_ = new List<WorldMapIconElement>();

		public WorldMapElementsController(
			PanelMoveComponent mapMoveComponent, IWorldMapServices worldMapServices)
		{
			MapMoveComponent = mapMoveComponent;
			MapPanelTransform = mapMoveComponent.contentWidget.transform;
			
			WorldMapServices = worldMapServices;

			Scale = 1f;

			// Subscribed for the controller's lifetime; Dispose removes it.
			WorldMapServices.UnityEvent.Subscribe(UnityEventType.Update, HandleUpdate);
		}
		
		public event Action<WorldMapObjectsEntries> IconClicked;
		
		public LocationMapsEntries Location { get; private set; }
		
		public PanelMoveComponent MapMoveComponent { get; private set;}
		
		public IWorldMapServices WorldMapServices { get; private set; }
		
		public float Scale { get; private set; }
		
		public Vector3 MapPanelInvertedScale
		{
			get { return MapMoveComponent.InvertedScale; }
		}

		public Vector3 MapPanelScale
		{
			get { return MapMoveComponent.Scale; }
		}
		
		public Transform MapPanelTransform { get; private set; }
		
		public void CreateElements(LocationMapsEntries location)
		{
			if (elements_.Count > 0)
			{
				Clear();
			}
			
			// Entries flagged AdminOnly are skipped, since useAdmin is false here.
			var useAdmin = false;

			Location = location;
			
			// Elements use scale 2 inside a location and 1 on the world view.
			Scale = Location == null ? 1f : 2f;

			foreach (WorldMapObjectsEntries entry in WorldMapContentMap.WorldMapObjects.Values)
			{
				if ((entry.AdminOnly != 0 && !useAdmin)
				    || WorldMapUtils.IsMapObjectInsideLocation(entry, location) == false)
				    continue;
				
				// Titles are shown only on the world view, not inside a location.
				if (entry.LocationEntryType == LocationMapEntryType.Title && location != null)
				{
					continue;
				}
				
				CreateElement(entry);
			}
			
			// Clearing the saved center makes the following HandleUpdate recompute bounds for the
			// new elements.
			center_ = null;
			HandleUpdate();
		}

		public void Dispose()
		{
			WorldMapServices.UnityEvent.Unsubscribe(UnityEventType.Update, HandleUpdate);
			Clear();
		}
		
		/// <summary>
		/// Linear search by entry id; an unknown id gives Vector2.zero, indistinguishable from a
		/// real position at the origin.
		/// </summary>
		public Vector2 GetPointerAnchorPosition(int entryId)
		{
			foreach (WorldMapIconElement icon in icons_)
			{
				if (icon.Entry.Id == entryId)
				{
					return icon.TooltipAnchorPos;
				}
			}
			return Vector2.zero;
		}
		
		public Vector2 GetHintAnchorPosition(int entryId)
		{
			foreach (WorldMapIconElement icon in icons_)
			{
				if (icon.Entry.Id == entryId)
				{
					return icon.HintAnchorPos;
				}
			}
			
			return Vector2.zero;
		}
		
		public Vector2 GetIconCenterPosition(int entryId)
		{
			foreach (WorldMapIconElement icon in icons_)
			{
				if (icon.Entry.Id == entryId)
				{
					return icon.IconCenterPos;
				}
			}
			
			return Vector2.zero;
		}

		/// <summary>
		/// Returns the first icon whose linked spawn point belongs to the given map, or null.
		/// </summary>
		public WorldMapObjectsEntries GetIconWithCurrentMapSpawnPoint(MapsModule.MapsEntries currentMap)
		{
			if (currentMap == null)
			{
				return null;
			}

			foreach (WorldMapIconElement icon in icons_)
			{
				// A MapSpawnPointId of 0 or less means the icon has no spawn point.
				if (icon.Entry.MapSpawnPointId > 0)
				{
					MapsModule.MapSpawnPointsEntries mapSpawnPoint;
					if (!MapsModule.MapsModuleContentMap.MapSpawnPoints.TryGetValue(icon.Entry.MapSpawnPointId, out mapSpawnPoint))
					{
						continue;
					}

					if (mapSpawnPoint.MapId == currentMap.Id)
					{
						return icon.Entry;
					}
				}
			}

			return null;
		}
		
		private void HandleUpdate()
		{
			Vector3 center = MapPanelTransform.position;

			// Recomputing is keyed on the panel's world position alone.
			if (center_ == null || center_ != center)
			{
				center_ = center;

				Bounds screenBounds = WorldMapServices.ScreenBounds;
				
				Vector3 localCenter = MapPanelTransform.InverseTransformPoint(screenBounds.center);
				// center minus min is half the screen, so multiplying by 4 makes the box twice the
				// screen: a half-width of 100 local units gives a size of 400, reaching 200 each
				// side.
				Vector3 localSize = (localCenter - MapPanelTransform.InverseTransformPoint(screenBounds.min)) * 4;
				localScreenBounds_ = new Bounds(localCenter, localSize);
				
				Bounds innerScreenBounds = localScreenBounds_;
				Bounds outerScreenBounds = localScreenBounds_;
				// Outer box 25% larger, used for elements already shown so they stay until clearly
				// off screen.
				outerScreenBounds.size *= 1.25f;

				for (var i = 0; i < elements_.Count; i++)
				{
					elements_[i].CheckScreenBounds(innerScreenBounds, outerScreenBounds);
				}
			}
		}

		private void CreateElement(WorldMapObjectsEntries entry)
		{
			// Entry types not listed here produce no element.
			switch (entry.LocationEntryType)
			{
				case LocationMapEntryType.Title:
					WorldMapElement titleElement = new WorldMapTitleElement(this, entry);
					elements_.Add(titleElement);
					titleElement.SetVisible(true);
					break;
				case LocationMapEntryType.LocationIcon:
					WorldMapIconElement iconElement = new WorldMapIconElement(this, entry);

					iconElement.Clicked += IconClickedHandler;

					icons_.Add(iconElement);
					elements_.Add(iconElement);
					
					iconElement.SetVisible(true);
					break;
				case LocationMapEntryType.TerrainImage:
					WorldMapImageElement terrainImageElement = new WorldMapImageElement(this, entry);
					// Terrain images get depth 3, background images depth 2.
					terrainImageElement.SetDepth(3);

					elements_.Add(terrainImageElement);
					
					terrainImageElement.SetVisible(true);

					break;
				case LocationMapEntryType.BackgroundImage:
					WorldMapImageElement backgroundImageElement = new WorldMapImageElement(this, entry);
					backgroundImageElement.SetDepth(2);
					
					elements_.Add(backgroundImageElement);

					backgroundImageElement.SetVisible(true);
					break;
			}
		}

		/// <summary>
		/// Re-raises an icon's click with its entry.
		/// </summary>
		private void IconClickedHandler(WorldMapObjectsEntries entry)
		{
			IconClicked.SafeInvoke(entry);
		}

		/// <summary>
		/// Element subscriptions are not removed here.
		/// </summary>
		private void Clear()
		{
			// Disposing returns each element's widgets to the pool before the lists are emptied.
			for (int i = 0; i < elements_.Count; i++)
			{
				elements_[i].Dispose();
			}

			elements_.Clear();
			icons_.Clear();
		}
	}
}
