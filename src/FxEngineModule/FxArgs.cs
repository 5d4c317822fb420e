using System;

namespace FxEngineModule
{
    /// <summary>
    /// What the pool manager needs to get an effect: its id and entry, the pool's cap and idle
    /// time, and the layers of the items it makes.
    /// </summary>
    public struct FxArgs<T> where T : FxPoolItem, new()
    {
        public int id;
        public FxInitializer<T> initializer;
        public int maxAmount;
        public int layer;
        public T instance;
        public FxEntries entry;
        public float inactiveDuration;
        public int unityLayer;

        /// <summary>
        /// An unknown fx id throws. The entry's positive MaxAmount and InactiveDuration win over the
        /// argument and the settings.
        /// </summary>
        public FxArgs(int id, int maxAmount = 0)
        {
            this.id = id;
            initializer = null;
            layer = 3;
            instance = null;
            unityLayer = -1;
            FxEngineContentMap.Fx.TryGetValue(id, out entry);
            if (entry == null)
            {
                throw new Exception("FxManager: invalid fx id");
            }
            inactiveDuration = entry.InactiveDuration > 0f ? entry.InactiveDuration : FxEngineContentMap.FxSettings.inactiveFxDuration;
            this.maxAmount = entry.MaxAmount <= 0 ? maxAmount : entry.MaxAmount;
        }

        public void SetInstance(T instance)
        {
            this.instance = instance;
            instance.Init(entry, layer);
            if (initializer != null)
            {
                initializer.Invoke(this);
            }
        }
    }
}
