/*
 * A zone view that also drives a visible debug object. BuildDebugHierarchy takes an instantiated
 * DebugZoneViewHierarchy, gives its renderer a material of its own, tints it with the zone type's
 * color and fits it to the zone's box. Dispose also destroys that object.
 */
using System;
using MapsModule;
using UnityEngine;

namespace MapZonesModule
{
	public class MapZoneDebugView : MapZoneView
	{
		public DebugZoneViewHierarchy DebugHierarchy {
			get;
			private set;
		}
		
		public MapZoneDebugView()
		{
		}

		public override void Dispose()
		{
			base.Dispose();
			if (DebugHierarchy != null)
			{
				UnityEngine.Object.Destroy(DebugHierarchy.gameObject);
			}
		}

		public void SetDebugHierarchyColor()
		{
			MapZoneTypesEntries mapZoneType = GetMapZoneType();
			if (mapZoneType == null)
			{
				// When no zone type entry is found, the material keeps its current color.
				return;
			}
			Color color = ColorUtils.HexToColor(mapZoneType.color);
			DebugHierarchy.meshRenderer.material.color = color;
		}

		public DebugZoneViewHierarchy BuildDebugHierarchy(DebugZoneViewHierarchy prefab)
		{
			DebugHierarchy = prefab;
			// A fresh material is assigned so the tint below lands on this renderer's own
			// material.
			DebugHierarchy.meshRenderer.sharedMaterial = new UnityEngine.Material(DebugHierarchy.meshRenderer.material);
			SetDebugHierarchyColor();
			DebugUpdatePositionAndSize();
			return DebugHierarchy;
		}
		
		public void DebugUpdatePositionAndSize()
		{
			if (DebugHierarchy == null)
			{
				return;
			}
			DebugHierarchy.transform.localScale = Size;
			// Position is treated as the box's minimum corner: Position (0,0,0) with Size (4,2,6)
			// puts the center at (2,1,3).
			DebugHierarchy.transform.position = Position + Size * 0.5F;
		}
	}
}
