/*
 * Shows and hides an animated selection marker on a map icon widget. The constructor records the
 * widget's width and height, and sizing is applied by scaling those saved values rather than the
 * transform. Show places the marker, starts it at 0.6 of its size and fully transparent, then runs
 * a tween to full size and opacity; Hide kills that tween and deactivates the widget.
 */
using DG.Tweening;
using UnityEngine;

namespace WorldMapModule
{
	public class MapIconSelectionController
	{
		private const float START_SCALE = 0.6f;
		
		private UIWidget widget_;
		private Sequence animationSequence_;

		private int savedWidth_;
		private int savedHeight_;
		
		public MapIconSelectionController(UIWidget widget)
		{
			widget_ = widget;

			// Saved once here; every later resize is relative to these values.
			savedWidth_ = widget_.width;
			savedHeight_ = widget_.height;
		}
		
		/// <summary>
		/// Sets transform scale, independent of the width and height changed by the animation.
		/// </summary>
		public void SetScale(Vector3 scale)
		{
			widget_.cachedTransform.localScale = scale;
		}

		public void Show(Vector2 pos)
		{
			widget_.gameObject.SetActive(true);
			widget_.alpha = 0f;
			
			widget_.transform.localPosition = pos;
			SetArrowScale(START_SCALE);
			
			animationSequence_ = DoAnimateSelection();
		}

		public void Hide()
		{
			if (animationSequence_ != null)
			{
				animationSequence_.Kill();
				animationSequence_ = null;
			}
			
			widget_.gameObject.SetActive(false);
		}

		private Sequence DoAnimateSelection()
		{
			var sequence = DOTween.Sequence();
			sequence.Append(DOVirtual.Float(START_SCALE, 1f, 1.5f, SetArrowScale).SetEase(Ease.OutElastic));
			// Join runs the fade alongside the elastic grow: alpha reaches 1 after 0.5 s while
			// size settles over 1.5 s.
			sequence.Join(DOVirtual.Float(0f, 1f, 0.5f, v => widget_.alpha = v).SetEase(Ease.Linear));
			
			return sequence;
		}
		
		/// <summary>
		/// With a saved size of 100x80 and scale 0.6, the widget becomes 60x48.
		/// </summary>
		private void SetArrowScale(float scale)
		{
			widget_.width = Mathf.RoundToInt(scale * savedWidth_);
			widget_.height = Mathf.RoundToInt(scale * savedHeight_);
		}
	}
}
