/*
 * Drags, flings and optionally pinch-zooms a map panel from NGUI touch input, keeping it inside
 * the content area. Presses add or remove entries in two parallel touch lists; drags and releases
 * set a flag that Update checks each frame. Update averages all active touches to move the panel,
 * records momentum, and on two-finger pinch rescales around the touch center. When the last touch
 * lifts, HandleDragEnded tweens the panel by its momentum and clamps it into the safe area.
 * FocusOnPosition centers a point while no touch is active.
 */
using System;
using System.Collections.Generic;
using SolleTo.Infrastructure;
using DG.Tweening;
using UnityEngine;

namespace WorldMapModule
{
	public class PanelMoveComponent : MonoBehaviour
	{
		public UIPanel panel;
		public UIWidget contentWidget;

		public PanelMoveSettings Settings;

		/// <summary>
		/// touches_ and touchIds_ are kept in the same order so one index removes both entries.
		/// </summary>
		private List<UICamera.MouseOrTouch> touches_ = new List<UICamera.MouseOrTouch>();
		private List<int> touchIds_ = new List<int>();

		/// <summary>
		/// Set by drags and releases; Update does nothing while it is false.
		/// </summary>
		private bool dragChanged_;
		private bool dragging_;
		
		/// <summary>
		/// Reset to zero on each press; Update sets it from the last frame's movement and
		/// HandleDragEnded consumes it.
		/// </summary>
		private Vector3? momentum_;

		private Sequence moveSequence_;

		/// <summary>
		/// Raised only for presses on this object, not for ones forwarded through InvokePress.
		/// </summary>
		public event Action<bool> Pressed;
		public event Action Scaled;
		
		[Serializable]
		public class PanelMoveSettings
		{
			public bool enablePinchZoom = false;
			public float momentum = 5f;
			public float borderWidth = 5f;
			/// <summary>
			/// Limits for the scale applied by pinch zoom.
			/// </summary>
			public float minScale = 1.5f;
			public float maxScale = 4f;
		}

		/// <summary>
		/// Component-wise reciprocal; a scale of 2 gives 0.5.
		/// </summary>
		public Vector3 InvertedScale
		{
			get
			{
				Vector3 scale = Scale;
				return new Vector3(1f / scale.x, 1f / scale.y, 1f / scale.z);
			}
		}
		
		public Vector3 Scale
		{
			get { return contentWidget.transform.localScale; }
		}

		/// <summary>
		/// Entry point for children that catch touches themselves, so their presses still count as
		/// map touches.
		/// </summary>
		public void InvokePress(bool pressed)
		{
			HandleOnPress(pressed, true);
		}

		/// <summary>
		/// True while any touch is down.
		/// </summary>
		private bool IsBusy
		{
			get { return touches_.Count > 0; }
		}
		
		/// <summary>
		/// Box spanning the panel's world corners 0 and 2, used as the visible area.
		/// </summary>
		private Bounds ScreenBounds
		{
			get
			{
				Vector3[] panelCorners = panel.worldCorners;
				
				return new Bounds((panelCorners[0] + panelCorners[2]) / 2f, panelCorners[2] - panelCorners[0]);
			}
		}
		
		private Bounds ContentBounds
		{
			get
			{
				Vector3[] childCorners = contentWidget.worldCorners;
				
				return new Bounds((childCorners[0] + childCorners[2]) / 2f, childCorners[2] - childCorners[0]);
			}
		}

		/// <summary>
		/// The box the panel position is clamped into: centered on the screen, as large as the
		/// content minus the screen. Content 2000 wide on an 800 wide screen gives 1200, so ±600
		/// horizontally.
		/// </summary>
		private Bounds PanelTransformSafeAreaBounds
		{
			get
			{
				Bounds bounds = ScreenBounds;
				bounds.size = ContentBounds.size - bounds.size;
				return bounds;
			}
		}
		
		/// <summary>
		/// Ignored while a touch is down so it does not fight the user's drag.
		/// </summary>
		public void FocusOnPosition(Vector3 point, bool animated)
		{
			if (IsBusy)
			{
				return;
			}
			
			// Negating the point's panel-local position gives the offset that brings the point to
			// the panel origin; it is then turned into world space through the parent.
			Vector3 newPos = -panel.cachedTransform.InverseTransformPoint(point);
			newPos = panel.cachedTransform.parent.TransformPoint(newPos);
			// Clamped so focusing never shows area beyond the content.
			newPos = PanelTransformSafeAreaBounds.ClosestPoint(newPos);

			AbortMoveSequence();

			if (animated)
			{
				moveSequence_ = DOTween.Sequence();
				moveSequence_.Append(panel.cachedTransform.DOMove(newPos, 0.5f));
			}
			else
			{
				panel.cachedTransform.position = newPos;	
			}
		}
		
		public void OnDrag(Vector2 delta)
		{
			dragChanged_ = true;
			dragging_ = true;
		}

		private void OnPress(bool pressed)
		{
			HandleOnPress(pressed, false);
		}

		/// <summary>
		/// On release the matching id is removed; a release for an unknown id changes nothing.
		/// </summary>
		private void HandleOnPress(bool pressed, bool invoked)
		{
			if (pressed)
			{
				touchIds_.Add(UICamera.currentTouchID);
				touches_.Add(UICamera.currentTouch);

				// A new press cancels fling momentum from the previous drag.
				momentum_ = Vector3.zero;
			}
			else
			{
				for (int i = 0; i < touchIds_.Count; i++)
				{
					if (touchIds_[i] == UICamera.currentTouchID)
					{
						touchIds_.RemoveAt(i);
						touches_.RemoveAt(i);

						// Makes Update run so it can end the drag once no touches remain.
						dragChanged_ = true;
						
						break;
					}
				}
			}

			if (!invoked)
			{
				Pressed.SafeInvoke(pressed);
			}
		}

		private void AbortMoveSequence()
		{
			if (moveSequence_ != null && moveSequence_.IsPlaying())
			{
				moveSequence_.Kill();
				moveSequence_ = null;
			}
		}

		/// <summary>
		/// Starts each enable with no tracked touches, so stale entries cannot leave IsBusy true.
		/// </summary>
		private void OnEnable()
		{
			touches_.Clear();
			touchIds_.Clear();
		}

		private void Update()
		{
			// Nothing to process unless a drag or release happened since the last frame.
			if (!dragChanged_)
			{
				return;
			}

			dragChanged_ = false;

			// With all touches lifted, the drag end runs once and clears dragging_.
			if (touches_.Count == 0)
			{
				if (dragging_)
				{
					HandleDragEnded();

					dragging_ = false;
				}

				return;
			}

			// User input takes over from any running focus or fling tween.
			AbortMoveSequence();

			Vector2 avgPrevPos = Vector3.zero;
			Vector2 avgCurPos = Vector3.zero;

			for (int i = 0; i < touches_.Count; i++)
			{
				// pos minus delta is where each touch was last frame; the averages give one
				// movement for all fingers.
				avgPrevPos += (touches_[i].pos - touches_[i].delta);
				avgCurPos += touches_[i].pos;
			}

			avgPrevPos /= touches_.Count;
			avgCurPos /= touches_.Count;

			// The first touch's camera is used to map both averaged positions to world space.
			Camera cam = touches_[0].pressedCam;

			Vector3 translationDelta = cam.ScreenToWorldPoint(avgCurPos) - cam.ScreenToWorldPoint(avgPrevPos);
			Vector3 worldCenter = (cam.ScreenToWorldPoint(avgCurPos) + cam.ScreenToWorldPoint(avgPrevPos)) / 2f;

			// Movement per second scaled by Settings.momentum; with momentum 5, moving 0.01 in a
			// 0.02 s frame gives 2.5.
			momentum_ = Settings.momentum * translationDelta / UnityEvent.deltaTime;

			// Pinch zoom needs exactly two touches and the setting enabled; otherwise the panel
			// only pans.
			if (touches_.Count == 2 && Settings.enablePinchZoom)
			{
				float prevTouchDelta = (touches_[0].pos - touches_[0].delta - (touches_[1].pos - touches_[1].delta)).magnitude;
				float curTouchDelta = (touches_[0].pos - touches_[1].pos).magnitude;

				// Ratio of current to previous finger spread: 100 to 110 px gives 1.1.
				float scale = curTouchDelta / prevTouchDelta;

				// Equal previous touch points leave the scale unchanged.
				if (prevTouchDelta == 0f)
				{
					scale = 1f;
				}

				float newScale = scale * transform.localScale.x;
				// Scale 2 times 1.1 gives 2.2; results are held within minScale and maxScale.
				newScale = Mathf.Clamp(newScale, Settings.minScale, Settings.maxScale);

				Vector3 newScaleV = new Vector3(newScale, newScale, 1f);
				// The pinch center is recorded in local space before rescaling so it can be kept
				// under the fingers.
				Vector3 localWorldCenter = transform.InverseTransformPoint(worldCenter);

				transform.localScale = newScaleV;
				Vector3 newCenterWorldVector = transform.TransformPoint(localWorldCenter);
				Vector3 deltaCenter = newCenterWorldVector - worldCenter;

				// Shifts by the finger movement minus the drift of the pinch center caused by the
				// rescale.
				panel.transform.position += translationDelta - deltaCenter;
				
				Scaled.SafeInvoke();
			}
			else
			{
				SetPanelPositionWithResistance(panel.transform.position + translationDelta);
			}
		}

		private void SetPanelPositionWithResistance(Vector3 newPosition)
		{
			var worldTranslationDelta = newPosition - panel.cachedTransform.position;
			var velocityRatio = Vector3.zero;

			// How far the requested position lies outside the safe area on each axis.
			Vector3 unutilizedTranslation = newPosition - PanelTransformSafeAreaBounds.ClosestPoint(newPosition);
			velocityRatio.x = GetAxisResistance(worldTranslationDelta.x, unutilizedTranslation.x);
			velocityRatio.y = GetAxisResistance(worldTranslationDelta.y, unutilizedTranslation.y);

			worldTranslationDelta = new Vector3(
				worldTranslationDelta.x * (1f - velocityRatio.x),
				worldTranslationDelta.y * (1f - velocityRatio.y));

			panel.cachedTransform.position += worldTranslationDelta;
		}

		/// <summary>
		/// Resistance applies only when moving further out; overshoot 2.5 with borderWidth 5 gives
		/// 0.475, so 52.5% of the move is kept, and at 5 or more only 5% is kept.
		/// </summary>
		private float GetAxisResistance(float direction, float delta)
		{
			if (delta * direction > 0)
			{
				return 0.95f * Mathf.Clamp01(Mathf.Abs(delta) / Settings.borderWidth);
			}

			return 0f;
		}
		
		private void HandleDragEnded()
		{
			AbortMoveSequence();

			Vector3 destination = panel.cachedTransform.position;

			// A press resets momentum to zero, so only drag frames add fling distance.
			if (momentum_ != null && momentum_ != Vector3.zero)
			{
				destination += momentum_.Value;
			}
			
			// Offset of the destination outside the safe area, removed so the tween ends at the
			// nearest allowed position.
			Vector3 bottomLeftInset = destination - PanelTransformSafeAreaBounds.ClosestPoint(destination);
			destination -= bottomLeftInset;
			
			// No tween is started when the panel is already where it should end.
			if (destination != panel.cachedTransform.position)
			{
				moveSequence_ = DOTween.Sequence();
				moveSequence_.Append(
					panel.cachedTransform.DOMove(destination, 0.7f).SetEase(Ease.OutCubic));
			}
		}
	}
}
