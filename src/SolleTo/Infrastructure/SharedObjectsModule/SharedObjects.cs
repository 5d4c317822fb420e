/*
 * Stores one context's shared objects in a dictionary keyed by type for lookup and in a list for
 * order. Add keeps the first object for each type and tags each new object with the context. Clear
 * disposes the objects in the list and empties both collections.
 */
using System;
using System.Collections.Generic;

namespace SolleTo.Infrastructure.SharedObjectsModule
{
    /// <summary>
    /// The objects of one context, by type, in the order they were added. Clear disposes them in
    /// reverse order.
    /// </summary>
    public class SharedObjects
    {
        private readonly Dictionary<Type, ISharedObject> byType_ = new Dictionary<Type, ISharedObject>();
        private readonly List<ISharedObject> ordered_ = new List<ISharedObject>();

        public SharedObjects(int context, string name)
        {
            Context = context;
            Name = name;
        }

        public int Context { get; private set; }

        public string Name { get; private set; }

        public int Count
        {
            get { return ordered_.Count; }
        }

        /// <summary>
        /// The index follows the order in which objects were added.
        /// </summary>
        public ISharedObject this[int index]
        {
            get { return ordered_[index]; }
        }

        /// <summary>
        /// A type that is already present keeps its object, which is returned. An object added under
        /// a second type (an alias) is listed once.
        /// </summary>
        public ISharedObject Add(Type type, ISharedObject sharedObject)
        {
            ISharedObject existing;
            if (byType_.TryGetValue(type, out existing))
            {
                return existing;
            }
            byType_[type] = sharedObject;
            // Adding x under A and then under an alias B gives two dictionary entries but one list
            // entry, so x gets its Context once and is disposed once.
            if (!ordered_.Contains(sharedObject))
            {
                sharedObject.Context = Context;
                ordered_.Add(sharedObject);
            }
            return sharedObject;
        }

        public bool ContainsKey(Type type)
        {
            return byType_.ContainsKey(type);
        }

        public bool TryGet<T>(out T sharedObject) where T : ISharedObject
        {
            ISharedObject value;
            // Lookup is by the exact type key: an object stored under an alias or base type is
            // found only by that type, and the cast assumes the stored object fits T.
            if (byType_.TryGetValue(typeof(T), out value))
            {
                sharedObject = (T) value;
                return true;
            }
            sharedObject = default(T);
            return false;
        }

        public void Clear()
        {
            for (int i = ordered_.Count - 1; i >= 0; i--)
            {
                // Only SharedObject instances are disposed; other ISharedObject implementations
                // are removed from the lists without being touched.
                var disposable = ordered_[i] as SharedObject;
                if (disposable == null)
                {
                    continue;
                }
                try
                {
                    disposable.Dispose();
                }
                catch (Exception e)
                {
                    // A failing Dispose is reported and the loop goes on, so one object cannot
                    // keep the rest from being released.
                    Exc.Report(AnalyticEvents.Error_Shared, "Shared object dispose failed", disposable, Name, e);
                }
            }
            ordered_.Clear();
            // Both collections are emptied even after failures, which leaves the context empty and
            // ready to be filled again.
            byType_.Clear();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
