/*
 * Base for one object drawn on the world map, creating its widgets only while the element is
 * visible and near the screen. The controller calls CheckScreenBounds as the map moves and
 * SetVisible to toggle it; both lead to CheckWidgets, which creates graphics through the subclass,
 * updates them, or returns them to the shared pool. Bounds start as an estimate from the entry's
 * position and size and are replaced by the union of real widget bounds once graphics exist. A
 * linked spawn point model feeds Opened and triggers a recheck when it changes.
 */
using System;
using UnityEngine;
using SolleTo.Utils;

namespace WorldMapModule
{
	public abstract class WorldMapElement : IDisposable
	{
		/// <summary>
		/// Owner that supplies services, the map panel transform and the current location.
		/// </summary>
		protected WorldMapElementsController elementsController_;
		protected UIWidget[] widgets_;
		protected SpawnPointModel spawnPointModel_;

		protected NguiTools.TextureAssignAllower currentTextureAssignAllower_;
		
		protected WorldMapElement(WorldMapElementsController elementsController, WorldMapObjectsEntries entry)
		{
			elementsController_ = elementsController;
			Entry = entry;
			
			spawnPointModel_ = elementsController.WorldMapServices.SpawnModelsHolder.GetSpawnPointModel(Entry);

			// An entry with no spawn point model counts as opened.
			if (spawnPointModel_ != null)
			{
				spawnPointModel_.OpenedChanged += HandleOpenedChanged;
				Opened = spawnPointModel_.Opened;
			}
			else
			{
				Opened = true;
			}
		}

		/// <summary>
		/// Null until first computed; in the map panel's local space.
		/// </summary>
		public Bounds? Bounds { get; protected set; }

		public WorldMapObjectsEntries Entry { get; private set; }

		protected bool Visible { get; set; }
		
		protected bool Opened { get; set; }

		protected bool InBounds { get; private set; }
		
		protected virtual bool IsGraphicsVisible { get { return Visible; } }

		protected WorldMapGraphicsPool GraphicsPool
		{
			get { return elementsController_.WorldMapServices.GraphicsPool; }
		}
		
		/// <summary>
		/// A shown element is tested against the larger outer box and a hidden one against the
		/// inner box, so an element near the edge does not flip every frame.
		/// </summary>
		public void CheckScreenBounds(Bounds innerScreenBounds, Bounds outerScreenBounds)
		{
			if (!Bounds.HasValue)
			{
				RefreshElementBounds();
			}
			
			bool inRect;
			
			if (Bounds != null)
			{
				inRect = Bounds.Value.Intersects(InBounds ? outerScreenBounds : innerScreenBounds);
			}
			else
			{
				inRect = false;
			}
			
			// Widgets are rechecked only when the in-bounds state changes.
			if (inRect != InBounds)
			{
				InBounds = inRect;
				CheckWidgets();
			}
		}

		public void SetVisible(bool visible)
		{
			Visible = visible;
			CheckWidgets();
		}
		
		/// <summary>
		/// Removes the Opened subscription and returns any widgets to the pool.
		/// </summary>
		public void Dispose()
		{
			if (spawnPointModel_ != null)
			{
				spawnPointModel_.OpenedChanged -= HandleOpenedChanged;
			}

			if (widgets_ != null)
			{
				RecycleWidgets();
			}
		}
		
		protected abstract UIWidget[] CreateGraphics();
		protected abstract void UpdateGraphics();

		/// <summary>
		/// Creates graphics when visible and in bounds, updates existing ones in that case, and
		/// recycles them otherwise.
		/// </summary>
		protected void CheckWidgets()
		{
			if (!IsGraphicsVisible || !InBounds)
			{
				if (widgets_ != null)
				{
					RecycleWidgets();
				}
			}
			else
			{
				if (widgets_ == null)
				{
					widgets_ = CreateGraphics();
					// Real widget bounds replace the estimate from the entry data.
					RefreshElementBounds();
				}
				else
				{
					UpdateGraphics();	
				}
			}
		}

		/// <summary>
		/// widgets_ is set to null after recycling, which is how CheckWidgets knows graphics must
		/// be recreated.
		/// </summary>
		protected virtual void RecycleWidgets()
		{
			GraphicsPool.Recycle(widgets_);

			widgets_ = null;

			if (currentTextureAssignAllower_ != null)
			{
				currentTextureAssignAllower_.allowAssign = false;
			}
		}

		/// <summary>
		/// Rechecks widgets so graphics can follow the new opened state.
		/// </summary>
		private void HandleOpenedChanged()
		{
			Opened = spawnPointModel_.Opened;
			CheckWidgets();
		}
		
		private void RefreshElementBounds()
		{
			if (widgets_ != null)
			{
				// Union of all widget bounds, each in map panel space; widgets_ is expected to
				// hold at least one widget.
				Bounds bounds = widgets_[0].CalculateBounds(elementsController_.MapPanelTransform);

				for (int i = 1; i < widgets_.Length; i++)
				{
					bounds.Encapsulate(widgets_[i].CalculateBounds(elementsController_.MapPanelTransform));
				}

				Bounds = bounds;
			}
			else if (!Bounds.HasValue)
			{
				// Without widgets, bounds are estimated once from the entry; an entry without a
				// size gets a zero-size box at its position.
				if (Entry.HasSize())
				{
					Bounds = new Bounds(Entry.PositionVector.ConvertToMapObjectLocalPosition(elementsController_.Location), 
						new Vector3(Entry.SizeW, Entry.SizeH));
				}
				else
				{
					Bounds = new Bounds(
						Entry.PositionVector.ConvertToMapObjectLocalPosition(elementsController_.Location),
						Vector3.zero);
				}
			}
		}
	}
}
