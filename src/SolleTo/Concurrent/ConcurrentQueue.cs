using System;
using System.Collections.Generic;

namespace SolleTo.Concurrent
{
    /// <summary>
    /// A first-in first-out queue that several threads may use at once.
    /// </summary>
    public class ConcurrentQueue<T>
    {
        private readonly Queue<T> items_ = new Queue<T>();
        private readonly string name_;
        private readonly ConcurrentQueueMode mode_;

        public ConcurrentQueue(string name, ConcurrentQueueMode mode)
        {
            name_ = name;
            mode_ = mode;
        }

        /// <summary>
        /// The queue is unbounded, so the item is always added.
        /// </summary>
        public bool TryEnqueue(T item)
        {
            lock (items_)
            {
                items_.Enqueue(item);
            }
            return true;
        }

        public bool TryDequeue(out T item)
        {
            lock (items_)
            {
                if (items_.Count > 0)
                {
                    item = items_.Dequeue();
                    return true;
                }
            }
            item = default(T);
            return false;
        }

        /// <summary>
        /// Takes the items one by one until the queue is empty and passes each to action outside
        /// the lock; items enqueued meanwhile are taken too.
        /// </summary>
        public void DequeueAll(Action<T> action)
        {
            T item;
            while (TryDequeue(out item))
                action(item);
        }

        public void Clear()
        {
            lock (items_)
            {
                items_.Clear();
            }
        }

        public override string ToString()
        {
            return string.Format("ConcurrentQueue {0} ({1})", name_, mode_);
        }
    }
}
