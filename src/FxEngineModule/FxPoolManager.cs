using System;
using System.Collections.Generic;
using FxEngineModule;
using GraphicsLoaderModule;

namespace FxEngineModule
{
    /// <summary>
    /// Веделенный класс для диспозов и контейнера пулов
    /// </summary>
    public class FxPoolManager : SharedObject
    {
        /// <summary>
        /// Словарь контейнер пулов
        /// </summary>
        private readonly Dictionary<KeyValuePair<int, Type>, IPool> pools_ = new Dictionary<KeyValuePair<int, Type>, IPool>();

        public FxPoolManager()
        {
        }

        /// <summary>
        /// Disposes every pool and empties the map, so a later Get builds fresh pools.
        /// </summary>
        public override void Dispose()
        {
            foreach (IPool pool in pools_.Values)
            {
                pool.Dispose();
            }
            pools_.Clear();
        }

        /// <summary>
        /// Проверяет наличие уже созданного пула по id и типу
        /// </summary>
        /// <param name="id">Id вокурса</param>
        /// <typeparam name="T">Тип предмета, уникальность определяется по типу и по айдишнику</typeparam>
        /// <returns>true - если пул уже существует</returns>
        public bool Exists<T>(int id)
        {
            var key = new KeyValuePair<int, Type>(id, typeof(T));
            return pools_.ContainsKey(key);
        }

        /// <summary>
        /// Основной метод, позволяющий достать новый item из пула
        /// </summary>
        /// <param name="args">Модель загружаемого ресурса</param>
        /// <typeparam name="T">Тип предмета, уникальность определяется по типу и по айдишнику</typeparam>
        /// <returns></returns>
        public T Get<T>(FxArgs<T> args) where T : FxPoolItem, new()
        {
            var pool = GetOrCreatePool(args);
            var instance = pool.Get();
            // The layer is set on every Get, because a reused item may keep the layer of its
            // previous user.
            instance.UnityLayer = args.unityLayer;
            return instance;
        }

        /// <summary>
        /// Предварительная инициализация пула, чтобы каждый раз не инстанцировать префаб
        /// </summary>
        /// <param name="args">Модель загружаемого ресурса</param>
        /// <param name="amount">Количество объектов</param>
        /// <typeparam name="T">Тип предмета, уникальность определяется по типу и по айдишнику</typeparam>
        public void Preload<T>(FxArgs<T> args, int amount) where T : FxPoolItem, new()
        {
            ExtendedPool<T> pool = GetOrCreatePool(args);
            pool.Preload(amount);
        }

        /// <summary>
        /// Проверяет наличие текущего пула, если его нет, то создает и инициализирует
        /// </summary>
        /// <param name="args">Модель загружаемого ресурса</param>
        /// <typeparam name="T">Тип предмета, уникальность определяется по типу и по айдишнику</typeparam>
        /// <returns>Пул по указанным параметрам</returns>
        private ExtendedPool<T> GetOrCreatePool<T>(FxArgs<T> args) where T : FxPoolItem, new()
        {
            // A pool is keyed by the pair of id and item type, so the same id used with FxInstance
            // and with ProjectileFxInstance gets two separate pools.
            var key = new KeyValuePair<int, Type>(args.id, typeof(T));
            IPool pool;
            ExtendedPool<T> typedPool;
            if (!pools_.TryGetValue(key, out pool))
            {
                // Only the first args for a key shape the pool: later calls with a different
                // inactiveDuration or maxAmount for the same key are ignored.
                typedPool = new ExtendedPool<T>(args.SetInstance, args.inactiveDuration);
                if (args.maxAmount > 0)
                {
                    typedPool.SetMaxAmount(args.maxAmount);
                }
                pool = typedPool;
                pools_[key] = pool;
            }
            else
            {
                // This cast cannot fail for a key built here, because the key already carries
                // typeof(T).
                typedPool = (ExtendedPool<T>) pool;
            }
            return typedPool;
        }
    }
}
