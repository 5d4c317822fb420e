/*
 * Creates and drives sprite renderers for a FlaresHierarchy's flares, under a root object parented
 * to a camera. Each Update first rebuilds the renderers if needReInit_ is set. It then projects
 * the sun to screen space and lays each flare's copies along the line from the sun through the
 * screen centre, setting their position, scale, rotation and alpha from the curves. Alpha eases
 * toward its target over frames, and renderers are enabled or disabled only when visibility flips.
 * Dispose destroys the renderers and the root, and clears the hierarchy's controller field.
 */
using System;
using UnityEngine;

namespace SimpleFlares
{
	public class FlaresController : IDisposable
	{
		private const  string atlas = "FlaresAtlas";
		/// <summary>
		/// Loaded on the first GetSprite call and shared by every controller.
		/// </summary>
		private static Sprite[] sprites_;



				FlaresHierarchy           hierarchy_;
				/// <summary>
				/// Set when the hierarchy changes or renderers are missing; Update consumes it by
				/// calling InitFlares before drawing.
				/// </summary>
				bool                      needReInit_;

		public  Camera       flaresCamera;
		/// <summary>
		/// Distance in front of the camera, in world units, at which ScreenToWorldPoint places the
		/// sprites.
		/// </summary>
		public  float        flaresDeph  = 5f;
		public  float        flaresAlpha = 1f;
		public 	bool		 visible 	 = true;

		private Material     material_;
		private float 		 actualAlpha = 1f;
		/// <summary>
		/// Per-frame lerp factor: 0.2 closes 20% of the gap between actualAlpha and its target on
		/// each Update.
		/// </summary>
		private float 		 attraction = 0.2f;
		/// <summary>
		/// Last enabled state pushed to the renderers. It starts false, so the first visible frame
		/// enables them.
		/// </summary>
		private bool 		 storedEnableValue_;




	public FlaresController(FlaresHierarchy hierarchy, Camera camera, Material material, int layer = 2)
		{
			// Created before SetCamera runs, because SetCamera parents it.
			rootObject = new GameObject("_FlaresRoot");
			material_  = material;

			SetHierarchy(hierarchy);
			SetCamera(camera);

			// Forces renderer creation on the first Update even when SetHierarchy saw no change.
			this.needReInit_ = true;
		}

		/// <summary>
		/// Linear search by name; returns null when no atlas sprite matches.
		/// </summary>
		static Sprite GetSprite(string name)
		{
			if (sprites_ == null)
				sprites_ = Resources.LoadAll<Sprite>(atlas);

			for (int i = 0; i < sprites_.Length; ++i)
			{
				var s = sprites_[i];

				if (s.name == name)
					return s;
			}

			return null;
		}



		public GameObject rootObject {
			get; private set;
		}

		public Vector3 Position
		{
			get {
				return this.hierarchy_.transform.position;
			}
		}

		/// <summary>
		/// Acts only on a change: it destroys the old flares' renderers and flags a rebuild.
		/// Passing the current hierarchy does nothing.
		/// </summary>
		public void SetHierarchy(FlaresHierarchy hierarchy)
		{
			if (this.hierarchy_ != hierarchy)
			{
				if (this.hierarchy_ != null)
				{
					for (int i = 0; i < this.hierarchy_.flares.Length; ++i)
					{
						var flare = this.hierarchy_.flares[i];

						if (flare.view != null)
						{
							for (int j = 0; j < flare.view.Length; ++j)
							{
								if (flare.view[j] != null)
									Destroy(flare.view[j].gameObject);
							}
							flare.view = null;
						}
					}
				}
				this.hierarchy_ = hierarchy;
				this.needReInit_= true;
			}
		}

		public void Hide()
		{
			for (int i = 0; i < hierarchy_.flares.Length; i++)
			{
				var flare = this.hierarchy_.flares[i];

				if (flare.view != null)
				{
					for (int j = 0; j < flare.view.Length; j++)
					{
						flare.view[j].enabled = false;
					}
				}
			}
			this.visible = false;
		}

		public void SetCamera(Camera camera)
		{
			this.flaresCamera = camera;
			if (this.flaresCamera != null)
			{
				// Passing false keeps the new root's identity local transform, so it sits at the
				// camera's pose.
				this.rootObject.transform.SetParent(this.flaresCamera.transform, false);
			}
		}

		/// <summary>
		/// The finally block clears the link and destroys the root even if destroying a renderer
		/// throws; the error is logged first.
		/// </summary>
		public void Dispose()
		{
			if (this.hierarchy_ == null)
				return;

			try
			{
				for (int i = 0; i < hierarchy_.flares.Length; i++)
				{
					var flare = this.hierarchy_.flares[i];

					if (flare.view != null)
					{
						for (int j = 0; j < flare.view.Length; j++)
						{
							if (flare.view[j] != null)
							{
								flare.view[j].enabled = false;
								Destroy(flare.view[j].gameObject);
								flare.view[j] = null;
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
			finally
			{
				this.hierarchy_.controller = null;
				Destroy(this.rootObject);
			}
		}

		public void Update()
		{
			if (this.hierarchy_ == null)
				return;

			if (this.needReInit_)
				InitFlares();

			UpdateFlares();
		}

		/// <summary>
		/// True when the point lies beyond the screen by more than overhead times its size. With a
		/// width of 1920 and an overhead of 0.05, x is outside below -96 or above 2016.
		/// </summary>
		bool CheckOutside(Vector3 scale, Vector3 point, float overhead)
		{
			Vector3 max = overhead * scale;

			return point.x < -max.x || point.x > scale.x + max.x ||
				   point.y < -max.y || point.y > scale.y + max.y;
		}

		void UpdateFlares()
		{
			var scale = new Vector3 (Screen.width, Screen.height, 0);
			var start = 0.5f * scale;
			var point = this.flaresCamera.WorldToScreenPoint(this.hierarchy_.sunTransform.position);
			// Negative z means the sun is behind the camera, so the flares are hidden.
			var back  = point.z < 0f;

			start.z = point.z = 0f;

			// The path runs from the sun to its mirror image through the centre, so distance 0 is
			// at the sun, 0.5 at the centre and 1 at the mirrored point.
			var path  = 2f * (start - point);
			var angle = Mathf.Rad2Deg * Mathf.Atan2(path.y, path.x);
			var dist  = path.magnitude;
			// This equals the sun's distance from the centre over the half-diagonal: 0 at the
			// centre and 1 when the sun is at a screen corner.
			var relD  = 0.5f * dist / start.magnitude;

			var alpha = ((!this.visible || CheckOutside(scale, point, 0.05f)) ? 0f : this.flaresAlpha);

			this.actualAlpha = Mathf.Lerp(this.actualAlpha, alpha, this.attraction);
			// A faded, near-zero alpha is treated like the behind-camera case, so the renderers
			// get disabled.
			if (this.actualAlpha < 0.001f)
				back = true;

			if (this.storedEnableValue_ != !back)
			{
				this.storedEnableValue_ = !back;
				for (int i = 0; i < this.hierarchy_.flares.Length; ++i)
				{
					var flare = this.hierarchy_.flares[i];

					// A changed count or missing renderers schedules a rebuild and skips the rest
					// of this frame.
					if(flare.view == null || flare.view.Length != flare.count)
					{
						this.needReInit_ = true;
						return;
					}

					for (int j = 0; j < flare.count; ++j)
					{
						flare.view[j].enabled = this.storedEnableValue_;
					}

				}
			}
			if (back) return;


			for (int i = 0; i < this.hierarchy_.flares.Length; ++i)
			{
				var flare = this.hierarchy_.flares[i];

				if(flare.view == null || flare.view.Length != flare.count)
				{
					this.needReInit_ = true;
					return;
				}

				for (int j = 0; j < flare.count; ++j)
				{
					var view = flare.view[j];
					if(view == null)
					{
						this.needReInit_ = true;
						return;
					}
					var trans  = view.transform;
					// Spreads the copies evenly over 0..1 by index; with count 5, j=2 gives 0.5. A
					// single copy uses 0.5, which also avoids dividing by zero.
					var factor = (flare.count == 1) ? 0.5f : Mathf.Clamp01((float)j / (flare.count - 1));
					// Centres the copies on flare.distance. For example, distance 0.5 with spread
					// 0.2 places them from 0.4 to 0.6 along the path.
					var distance = flare.distance + flare.spread * (factor - 0.5f);
					var pathX  = point + path * distance + Vector3.forward * this.flaresDeph;

					trans.position = this.flaresCamera.ScreenToWorldPoint(pathX);

					var offsetScale    = flare.curveOffsetScale.Evaluate(factor);
					var distScale      = flare.curveDistanceScale.Evaluate(relD);
					var hierarchyScale = this.hierarchy_.curveDistanceScale.Evaluate(relD);
					var resScale       = offsetScale * distScale * hierarchyScale;

					trans.localScale = Vector3.one * resScale;

					var offsetAngle = flare.curveOffsetAngle.Evaluate(factor);
					var distAngle   = flare.curveDistanceAngle.Evaluate(relD);
					var resAngle    = offsetAngle * distAngle + flare.startAngle;

					if (flare.relativeAngle)
						resAngle += angle;

					trans.localEulerAngles = new Vector3(0f, 0f, resAngle);

					var offsetAlpha = flare.curveOffsetAlpha.Evaluate(factor);
					var distAlpha   = flare.curveDistanceAlpha.Evaluate(relD);
					var hierarchyAlpha = this.hierarchy_.curveDistanceAlpha.Evaluate(relD);
					var color       = flare.color;

					color.a = actualAlpha * offsetAlpha * distAlpha * hierarchyAlpha;

					// Each renderer got its own material in CreateSpriteView, so this tints only
					// that sprite.
					view.sharedMaterial.color = color;
				}
			}
		}

		/// <summary>
		/// The flag is cleared first; a failed check in UpdateFlares sets it again.
		/// </summary>
		void InitFlares()
		{
			this.needReInit_ = false;

			for (int i = 0; i < this.hierarchy_.flares.Length; ++i)
			{
				var flare = this.hierarchy_.flares[i];

				if (flare.view != null)
				{
					for (int j = 0; j < flare.view.Length; ++j)
					{
						if(flare.view[j] != null)
							Destroy(flare.view[j].gameObject);
						flare.view[j] = null;
					}
				}

				flare.view = new SpriteRenderer[flare.count];

				for (int j = 0; j < flare.count; ++j)
				{
					flare.view[j] = CreateSpriteView(j, flare, this.rootObject.transform);
				}
			}
		}

		SpriteRenderer CreateSpriteView(int i, Flare flare, Transform parent)
		{
			var gobj = new GameObject();
			gobj.name = string.Format("{0}-{1}", flare.name, i);
			gobj.transform.SetParent(parent);

			var view = gobj.AddComponent<SpriteRenderer>();
			// A separate material per sprite lets each one carry its own colour and alpha.
			view.sharedMaterial = new Material(this.material_);

			if (flare.sprite != null)
			{
				view.sprite = flare.sprite;
			}
			else
			{
				view.sprite = GetSprite(flare.spriteName);
			}

			var color = flare.color;
			// Alpha starts at zero, so sprites stay invisible until UpdateFlares sets their alpha.
			color.a   = 0f;

			view.sharedMaterial.color = color;

			return view;
		}

		/// <summary>
		/// Inside the editor, including play mode, objects are removed immediately; in builds,
		/// Destroy defers removal to the end of the frame.
		/// </summary>
		void Destroy(GameObject obj)
		{
			if (Application.isEditor)
				GameObject.DestroyImmediate(obj);
			else
				GameObject.Destroy(obj);
		}
	}
}
