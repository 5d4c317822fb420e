/*
 * Runs a FlaresController in edit and play mode from inspector fields, creating it once all three
 * references are set. Ticking reset disposes it, and a new one is created on the next frame. Each
 * frame it removes stray _FlaresRoot children left under the camera, then syncs the camera and
 * hierarchy and updates.
 */
using UnityEngine;

namespace SimpleFlares
{
	[ExecuteInEditMode]
	public class FlaresDebug : MonoBehaviour
	{
		public Camera            flaresCamera;
		public FlaresHierarchy   hierarchy;
		public Material          material;
		public bool              reset;

		FlaresController controller;

		void Update()
		{
			if (this.flaresCamera == null)
				return;
			if (this.hierarchy == null)
				return;
			if (this.material == null)
				return;

			if (this.controller == null)
				this.controller = new FlaresController (this.hierarchy, this.flaresCamera, this.material, 2) ;

			if (this.reset)
			{
				this.reset = false;
				this.controller.Dispose();
				this.controller = null;

				return;
			}

			Clear();

			// Assigning the field directly does not reparent the root the way SetCamera does.
			this.controller.flaresCamera = this.flaresCamera;
			this.controller.SetHierarchy(this.hierarchy);
			this.controller.Update();
		}

		void Clear()
		{
			if (this.flaresCamera == null)
				return;

			foreach (Transform child in this.flaresCamera.transform)
			{
				if (child.name == "_FlaresRoot" && child.gameObject != controller.rootObject)
				{
					DestroyImmediate(child.gameObject);
				}
			}
		}

	}
}
