/*
 * Turns a loaded graphic into a live effect object. Its transform is reset, it is shown only while
 * not released, and OnInstantiate runs for subclasses; release hides it and dispose frees the
 * controller.
 */
using UnityEngine;

namespace FxEngineModule {
	public class GameObjectFxPoolItem: FxPoolItem {
		protected override void OnLoaded() {
			base.OnLoaded();
			Instantiate();
		}

		protected override void OnRelease() {
			item_.Model.Visible = false;
			base.OnRelease();
		}

		protected override void OnDispose() {
			if (item_ != null) {
				item_.Dispose();
			}
			base.OnDispose();
		}

		protected virtual void OnInstantiate() {}

		private void Instantiate() {
			var go = item_.View.Instance;
			if (go != null) {
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = Vector3.zero;
				go.transform.localRotation = Quaternion.identity;
				item_.Model.Visible = !Released;
			}
			if (Released) {
				return;
			}
			OnInstantiate();
		}
	}
}
