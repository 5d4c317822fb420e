/*
 * Base for pooled effects. Init loads the entry's graphic through a controller. When the instance
 * arrives, the item applies its Unity layer, hides the model and calls OnLoaded for subclasses,
 * unless it is already released.
 */
using GraphicsLoaderModule;
using UnityEngine;
using SolleTo.Utils.Unity;


namespace FxEngineModule {
	public abstract class FxPoolItem: PoolItem {
		public FxEntries Entry { get; protected set; }
		public virtual GraphicsItemType GraphicsType => GraphicsItemType.Fx;
		public int UnityLayer {
			get { return unityLayer_; }
			set {
				// Only a changed value is applied; -1 means layer 0.
				if (unityLayer_ != value) {
					unityLayer_ = value;
					UpdateUnityLayer();
				}
			}
		}

		protected int layer_;
		protected readonly int uniqueId_;
		protected static int ordinal_;
		protected bool loaded_;
		protected GraphicsItemController item_;

		private int unityLayer_ = -1;

		public FxPoolItem() {
			uniqueId_ = GenerateUniqueId();
		}

		public void Init(FxEntries entry, int layer) {
			Entry = entry;
			layer_ = layer;
			var service = GraphicsTypeManager.Instance.GetService(GraphicsType);
			item_ = new GraphicsItemController(service, null);
			item_.Model.Instantiated += HandleFileLoaded;
			item_.Model.PoolItemId = PoolItemId;
			item_.Load(Entry.Id, false);
		}

		/// <summary>
		/// OnLoaded is called right away when an instance already exists, instead of waiting for a
		/// load.
		/// </summary>
		public override void Reset() {
			if (item_.View.Instance != null) {
				OnLoaded();
			}
		}

		private void HandleFileLoaded(GraphicsItemModel model) {
			loaded_ = true;
			if (Released) {
				return;
			}
			UpdateUnityLayer();
			item_.Model.Visible = false;
			OnLoaded();
		}

		protected virtual void OnLoaded() {}

 		private static int GenerateUniqueId() {
			// Counts from 1 to 2048 and then wraps, shared across all items: 2047 gives 2048, and
			// the next call gives 1 again.
			return ordinal_ = ((ordinal_ % 2048) + 1);
		}

		private void UpdateUnityLayer() {
			if (item_.View == null || item_.View.Instance == null) {
				return;
			}
			if (UnityLayer == -1) {
				item_.View.Instance.SetLayer(0);
			} else {
				item_.View.Instance.SetLayer(UnityLayer);
			}
		}
	}
}
