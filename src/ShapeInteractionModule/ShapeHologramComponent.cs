/*
 * Shows a hologram above a shape, chosen from the model's hologram getter or from its state, and
 * makes clicking the hologram count as a click on the shape. HandleVisibleChanged picks the type
 * on each relevant model change and when graphics load. The Hologram setter deletes the old object
 * and builds a new one through the hologram manager. UpdatePosition then attaches it to the
 * shape's transform.
 */
using UnityEngine;

using GraphicsLoaderModule;
using FxEngineModule;
using HoloFxModule;

namespace ShapeInteractionModule
{
	public class ShapeHologramComponent : ShapeGraphicsComponent
	{
		private HoloNotificationType hologram_;
		private HologramManager hologramManager_;
		private HologramObject hologramObject_;

		private HoloNotificationType Hologram
		{
			get { return hologram_; }
			set
			{
				if (hologram_ != value)
				{
					hologram_ = value;
					// The old hologram is removed on any change; a new one is made only for a
					// type other than Undefined.
					TryDeleteHologram();
					if (hologram_ != HoloNotificationType.Undefined)
					{
						Update();
					}
				}
			}
		}
		public override void Dispose()
		{
			TryDeleteHologram();
			Model.HologramIdGetterChanged -= HandleVisibleChanged;
			Model.LootChanged -= HandleVisibleChanged;
			Model.StateChanged -= HandleVisibleChanged;
			graphics_.Loaded -= HandleGraphicsLoaded;
		}

		public override void Init()  
		{
			Shared.Get(out hologramManager_);
			Model.HologramIdGetterChanged += HandleVisibleChanged;
			Model.LootChanged += HandleVisibleChanged;
			Model.StateChanged += HandleVisibleChanged;
			graphics_.Loaded += HandleGraphicsLoaded;
			HandleVisibleChanged();
		}

		public void TryDeleteHologram()
		{
			if (hologramObject_ != null)
			{
				hologramObject_.Dispose();
				hologramObject_ = null;
			}
		}

		private void Click()
		{
			Shape.InvokeClick();
		}

		/// <summary>
		/// Recomputes the type and repositions the hologram, because the default position depends
		/// on the loaded body height.
		/// </summary>
		private void HandleGraphicsLoaded()
		{
			HandleVisibleChanged();
			UpdatePosition();
		}

		private void HandleVisibleChanged()
		{
			if (Model.HologramIdGetter != null)
			{
				// A getter result other than Undefined wins over the state. Undefined falls
				// through to the state switch.
				var holoType = Model.HologramIdGetter();
				if (holoType != HoloNotificationType.Undefined)
				{
					Hologram = holoType;
					return;
				}
			}
			// Other states clear the current hologram.
			switch (Model.State)
			{
				case ShapeState.Interactive:
				case ShapeState.Upgrading:
					Hologram = HoloNotificationType.Gear;
					break;
				case ShapeState.Highlighted:
					Hologram = HoloNotificationType.ExclamationMark;
					break;
				default:
					Hologram = HoloNotificationType.Undefined;
					break;
			}
		}
		
		private void Update()
		{
			var hologramsEntry = hologramManager_.GetHologram(Hologram);
			// A type the manager has no entry for leaves hologramObject_ null, so no hologram is
			// shown.
			if (hologramsEntry == null)
				return;
			hologramObject_ = new HologramObject(hologramsEntry, isPersistent:true, callback:Click);
			UpdatePosition();
		}

		private void UpdatePosition()
		{
			if (hologramObject_ == null)
			{
				return;
			}
			// The default offset places the hologram 1.6 units above the body's height; for
			// example, a height of 2 puts it at y 3.6.
			var localPosition = Model.hologramPosition ?? new Vector3(0, graphics_.BodyModel.height + 1.6f, 0);
			var localRotation = Model.hologramRotation ?? Vector3.zero;
			hologramObject_.SetParent(Model.transform, localPosition, localRotation);
		}
	}
}
