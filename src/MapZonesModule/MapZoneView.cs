/*
 * Axis-aligned box zone built from a MapZonesEntries record. Init parses position and size from
 * ';'-separated strings and derives the bounds. SetPosition and SetSize update the property, write
 * it back to the record as a string and recompute the bounds, so record and geometry stay in step.
 * SetCollider attaches a collider hierarchy sized from the zone and raises MyPlayerEntered when
 * the local player triggers it. Dispose destroys that hierarchy.
 */
using System;
using UnityEngine;
using MapsModule;

namespace MapZonesModule {
	public class MapZoneView : IDisposable {
		public MapZoneView() {

		}

		public event Action MyPlayerEntered;

		/// <summary>
		/// Position is the box's minimum corner, not its centre: position (0,0,0) with size (4,2,4)
		/// gives centre (2,1,2) and bounds from (0,0,0) to (4,2,4).
		/// </summary>
		public Vector3 Position { get; private set; }
		public Vector3 Size { get; private set; }
		public MapZonesEntries Data { get; private set; }

		public Bounds Bounds { get { return bounds_; } }

		private Bounds bounds_;

		private ColliderZoneViewHierarchy colliderHierarchy_;

		#region Debug
		/// <summary>
		/// Draws the twelve edges of the bounds box: four vertical, four along z and four along x.
		/// </summary>
		public void DebugDraw(float duration = 0) {
			Color color = Color.black;
			Vector3 min = bounds_.min;
			Vector3 max = bounds_.max;

			UnityEngine.Debug.DrawLine(new Vector3( min.x, min.y, min.z ), new Vector3( min.x, max.y, min.z ), color, duration);
			UnityEngine.Debug.DrawLine(new Vector3( max.x, min.y, min.z ), new Vector3( max.x, max.y, min.z ), color, duration);
			UnityEngine.Debug.DrawLine(new Vector3( min.x, min.y, max.z ), new Vector3( min.x, max.y, max.z ), color, duration);
			UnityEngine.Debug.DrawLine(new Vector3( max.x, min.y, max.z ), new Vector3( max.x, max.y, max.z ), color, duration);

			UnityEngine.Debug.DrawLine(new Vector3( min.x, min.y, min.z ), new Vector3( min.x, min.y, max.z ), color, duration);
			UnityEngine.Debug.DrawLine(new Vector3( max.x, min.y, min.z ), new Vector3( max.x, min.y, max.z ), color, duration);
			UnityEngine.Debug.DrawLine(new Vector3( max.x, max.y, min.z ), new Vector3( max.x, max.y, max.z ), color, duration);
			UnityEngine.Debug.DrawLine(new Vector3( min.x, max.y, min.z ), new Vector3( min.x, max.y, max.z ), color, duration);

			UnityEngine.Debug.DrawLine(new Vector3( min.x, min.y, min.z ), new Vector3( max.x, min.y, min.z ), color, duration);
			UnityEngine.Debug.DrawLine(new Vector3( min.x, min.y, max.z ), new Vector3( max.x, min.y, max.z ), color, duration);
			UnityEngine.Debug.DrawLine(new Vector3( min.x, max.y, max.z ), new Vector3( max.x, max.y, max.z ), color, duration);
			UnityEngine.Debug.DrawLine(new Vector3( min.x, max.y, min.z ), new Vector3( max.x, max.y, min.z ), color, duration);
		}
		#endregion


		#region Create / Remove
		public void Init(MapZonesEntries data) {
			Data = data;
			Position = Vector3Utils.SafeParse(Data.zone_position, ';');
			Size = Vector3Utils.SafeParse(Data.zone_size, ';');

			UpdateBounds();
		}

		private void UpdateBounds() {
			bounds_ = new Bounds(Position + (Size * 0.5f), Size);
		}

		public void SetCollider(ColliderZoneViewHierarchy colliderhierarchy) {
			// Destroys and unsubscribes any earlier hierarchy first, so only one collider set is
			// ever wired to HandleTriggered.
			ClearCollider();

			colliderHierarchy_ = colliderhierarchy;
			// Places the trigger at the box centre, matching the centre used for bounds_.
			colliderHierarchy_.triggerCollider.transform.position = Position + (Size * 0.5f);

			// The trigger is sized from Size through AddSize with 1, while the pass collider
			// matches Size exactly.
			colliderHierarchy_.triggerCollider.size = Vector3Utils.AddSize(Size, 1f);
			colliderHierarchy_.passCollider.size = Size;

			colliderHierarchy_.Triggered += HandleTriggered;
		}

		private void HandleTriggered(Collider collider) {
			PlayerModelHolder holder = collider.GetComponent<PlayerModelHolder>();
			// Colliders without a PlayerModelHolder, and other players' models, never raise the
			// event.
			if (holder != null && holder.Model.IsMyPlayer) {
				MyPlayerEntered.SafeInvoke();
			}
		}

		private void ClearCollider() {
			if (colliderHierarchy_  != null) {
				colliderHierarchy_.Triggered -= HandleTriggered;
				UnityEngine.Object.Destroy(colliderHierarchy_.gameObject);
				colliderHierarchy_ = null;
			}
		}

		public void SetPosition(Vector3 position) {
			Position = position;
			// Writes the value back into the record so the stored data matches the moved zone.
			Data.zone_position = Vector3Utils.ToString(position);

			UpdateBounds();
		}

		public void SetSize(Vector3 size) {
			Size = size;
			Data.zone_size = Vector3Utils.ToString(size);

			UpdateBounds();
		}
		#endregion


		#region Methods
		public Vector3 ClosestPoint(Vector3 position) { return bounds_.ClosestPoint(position); }
		public Vector3 Center() { return bounds_.center; }
		public bool IsPointInside(Vector3 point) { return bounds_.Contains(point); }

		/// <summary>
		/// Scans all zone types in order and returns the first whose id matches, or null if none
		/// does.
		/// </summary>
		public MapZoneTypesEntries GetMapZoneType() {
			foreach (MapZoneTypesEntries entry in MapsModuleContentMap.MapZoneTypes.Values) {
				if (entry.id == Data.zone_type_id) {
					return entry;
				}
			}

			return null;
		}
		#endregion


		#region IDisposable
		public virtual void Dispose() {
			ClearCollider();
		}
		#endregion
	}
}
