/*
 * Describes one group of flare sprites: which sprite to draw, how many copies to place and where
 * along the line through the screen centre, and curves that set each copy's scale, alpha and
 * angle. The curves are read by each copy's index and by the light source's distance from the
 * screen centre.
 */
using System;
using UnityEngine;

namespace SimpleFlares
{
	[Serializable]
	public class Flare
	{
		public string            name;
		public Sprite            sprite;
		/// <summary>
		/// Used only when sprite is null; the controller then looks this name up among the sprites
		/// in the FlaresAtlas resources.
		/// </summary>
		public string            spriteName;

		[Header("Placing")]
		public float             distance;
		public int               count;
		public float             spread;

		[Header("Scaling")]
		public AnimationCurve    curveOffsetScale;
		public AnimationCurve    curveDistanceScale;

		[Header("Transparency")]
		public AnimationCurve    curveOffsetAlpha;
		public AnimationCurve    curveDistanceAlpha;

		[Header("Angles")]
		public bool              relativeAngle;
		public float             startAngle;
		public AnimationCurve    curveOffsetAngle;
		public AnimationCurve    curveDistanceAngle;


		public Color             color          = Color.white;

		/// <summary>
		/// The controller fills this with one renderer per count. It is not serialized, so the
		/// renderers are rebuilt rather than saved with the scene.
		/// </summary>
		[NonSerialized]
		public SpriteRenderer[]  view;

		public Flare()
		{
			this.curveOffsetScale   = CreateCurve(0.1f, 1f);
			this.curveDistanceScale = CreateCurve(0.1f, 1f);

			this.curveOffsetAlpha   = CreateCurve(0.1f, 1f);
			this.curveDistanceAlpha = CreateCurve(0.1f, 1f);

			this.curveOffsetAngle   = CreateCurve(1f, 1f);
			this.curveDistanceAngle = CreateCurve(1f, 1f);
		}

		/// <summary>
		/// Builds a symmetric three-key curve with min at 0 and 1 and scale at 0.5. For example,
		/// CreateCurve(0.1f, 1f) rises from 0.1 to 1 at the midpoint and falls back to 0.1.
		/// </summary>
		AnimationCurve CreateCurve(float min, float scale)
		{
			var curve = new AnimationCurve ();
			curve.AddKey(0f, min);
			curve.AddKey(0.5f, scale);
			curve.AddKey(1f, min);

			return curve;
		}
	}
}
