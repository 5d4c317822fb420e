/*
 * Opens and closes a door shape as the local player comes within its interaction distance.
 * HandleStateChanged enables the component for defined states that need no key, which subscribes
 * Update to FixedUpdate. Each Update compares the player's distance with the required distance and
 * sets Opened, whose change queues a toggle task. Shapes whose state is not Door also need the
 * player's focus and close when they lose it.
 */
using System;
using UnityEngine;

using GraphicsLoaderModule;
using SolleTo.Infrastructure;
using FxEngineModule;
using PlayerModule;
using PlayerModule.MyPlayer;

namespace ShapeInteractionModule
{
	public class ShapeDoorComponent : ShapeGraphicsComponent
	{
		private bool enabled_;
		private MyPlayerModel myPlayerModel_;
		private UnityEvent unityEvent_;
		private bool opened_;
		private bool needFocus_;
		private TaskQueue queue_;
		private float defaultDistance_;
		
		private bool Enabled
		{
			set
			{
				if (enabled_ != value)
				{
					enabled_ = value;
					if (enabled_)
					{
						Start();
					}
					else
					{
						Stop();
					}
				}
			}
		}

		private bool Opened
		{
			set
			{
				if (opened_ != value)
				{
					opened_ = value;
					ToggleDoor();
				}
			}
		}
		
		public override void Dispose()
		{
			if (queue_ != null)
			{
				queue_.Dispose();
			}
			Enabled = false;
		}
		

		public override void Init()  
		{
			Shared.Get(out myPlayerModel_);
			Shared.Get(out unityEvent_, SharedObjectMode.LifeTimeDependsFromAMemberOwner);
			Model.StateChanged += HandleStateChanged;
			HandleStateChanged();
			defaultDistance_ = InteractiveObjectDetectorModule.InteractiveObjectDetectorContentMap.InteractiveObjectDetector.interactionDistance3D;
		}

		private void HandleStateChanged()
		{
			needFocus_ = Model.State != ShapeState.Door;
			// An undefined state or a key requirement stops the updates and closes a door that is
			// open.
			if (Model.State == ShapeState.Undefined || Model.RequireKey)
			{
				Enabled = false;
				if (opened_)
				{
					Opened = false;
				}
			}
			else
			{
				Enabled = true;
			}
		}

		private void Start()
		{
			unityEvent_.Subscribe(UnityEventType.FixedUpdate, Update);
		}

		private void Stop()
		{
			if (unityEvent_ != null)
			{
				unityEvent_.Unsubscribe(UnityEventType.FixedUpdate, Update);
			}
		}

		private void ToggleDoor()
		{
			if (queue_ == null)
			{
				queue_ = new TaskQueue();
			}

			// Queued tasks are removed two at a time from the end, so at most one is left before
			// the new one is added. For example, 3 pending tasks become 1, and then 2 with the new
			// task.
			while (queue_.TaskCount >= 2)
			{
				queue_.RemoveLast();
				queue_.RemoveLast();
			}
			
			queue_.Add(new ToggleShapeDoorStateTask(Shape, opened_), false);
		}

		private void Update()
		{
			// While graphics load, the door keeps its current state.
			if (graphics_.Loading)
			{
				return;
			}
			var playerHasFocus = !needFocus_ || Model.HasPlayerFocus;
			if (!playerHasFocus)
			{
				if (opened_)
				{
					Opened = false;
				}
				return;
			}
			var distance = Vector3.Distance(myPlayerModel_.model.Position, Model.position);
			var interactionDistance = Model.interactionDistance;
			// The shape's own distance is used only when it is set and above zero. The default is
			// cast to int, so 3.7 becomes 3. The comparison is strict, so at exactly the required
			// distance the door closes.
			var requiredDistance = interactionDistance.HasValue && interactionDistance.Value > 0 ? interactionDistance.Value : (int)defaultDistance_;
			Opened = distance < requiredDistance;
		}
	}

}
