/*
 * Hands out pooled effect items, one pool per effect id and item type, configured from the
 * effect's content entry through FxArgs.
 */
using System;
using System.Collections.Generic;
using PlayerModule;

namespace FxModule {
	public struct FxArgs<T> where T: FxPoolItem, new() {
		public int id;
		public FxInitializer<T> initializer;
		public int maxAmount;
		public int layer;
		public T instance;
		public FxEntries entry;
		public float inactiveDuration;
		public int unityLayer;

		public FxArgs(int id, int maxAmount = 0) {
			this.id = id;
			this.maxAmount = maxAmount;
			initializer = null;
			layer = 3;
			instance = null;
			unityLayer = -1;
			// An unknown id throws, so every FxArgs holds an entry.
			FxContentMap.Fx.TryGetValue(id, out entry);
			if (entry == null) {
				throw new Exception("FxManager: invalid fx id");
			}
			inactiveDuration = entry.inactive_duration > 0f ? entry.inactive_duration : FxContentMap.FxSettings.inactiveFxDuration;
			// Entry values win when positive. For example, max_amount 0 with an argument of 5
			// gives 5.
			this.maxAmount = entry.max_amount <= 0 ? maxAmount : entry.max_amount;
		}

		/// <summary>
		/// Used as the pool's creation callback. It initializes each new item with the entry and
		/// layer, then runs the optional initializer.
		/// </summary>
		public void SetInstance(T instance) {
			this.instance = instance;
			instance.Init(entry, layer);
			if (initializer != null) {
				initializer.Invoke(this);
			}
		}
	}

	public class FxPoolManager: SharedObject {
		private readonly Dictionary<KeyValuePair<int, Type>, IPool> pools_ = new Dictionary<KeyValuePair<int, Type>, IPool>();

		public override void Init() {
			var playerComponents = GetSharedObject<PlayerComponentsManager>();
			playerComponents.RegisterComponent<PlayerFxComponent>();
		}

		public override void Dispose() {
			foreach (var item in pools_.Values) {
				item.Dispose();
			}
			pools_.Clear();
		}

		public bool Exists<T>(int id) {
			var requestId = new KeyValuePair<int, Type>(id, typeof(T));
			return pools_.ContainsKey(requestId);
		}

		public T Get<T>(FxArgs<T> args) where T: FxPoolItem, new() {
			IPool pool;
			ExtendedPool<T> typedPool;
			var requestId = new KeyValuePair<int, Type>(args.id, typeof(T));
			if (!pools_.TryGetValue(requestId, out pool)) {
				// Only the first request for a key builds the pool, so a later call's callback,
				// duration and limit are not applied.
				typedPool = new ExtendedPool<T>(args.SetInstance, args.inactiveDuration);
				if (args.maxAmount > 0) {
					typedPool.SetMaxAmount(args.maxAmount);
				}
				pool = typedPool;
				pools_[requestId] = pool;
			} else {
				typedPool = (ExtendedPool<T>)pool;
			}
			var instance = typedPool.Get();
			// The Unity layer is reapplied on every fetch, including for reused items.
			instance.UnityLayer = args.unityLayer;
			return instance;
		}
	}
}
