using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// Prefabs by name: Load registers the prefabs of a holder asset (a PrefabsHolder in Resources),
    /// the Instantiate methods clone one and return a component of its root.
    /// </summary>
    public class PrefabsManager : SharedObject
    {
        private readonly Dictionary<string, GameObject> prefabs_ = new Dictionary<string, GameObject>();

        /// <summary>
        /// Loading a holder again changes nothing; a missing holder is logged.
        /// </summary>
        public void Load(string holderName)
        {
            var holder = Resources.Load<PrefabsHolder>(holderName);
            if (holder == null)
            {
                Log.Error("Prefabs holder {0} not found", holderName);
                return;
            }
            foreach (var prefab in holder.prefabs)
            {
                if (prefab != null)
                {
                    prefabs_[prefab.name] = prefab;
                }
            }
        }

        public T Instantiate<T>(string name)
        {
            var instance = (GameObject) UnityEngine.Object.Instantiate(Get(name));
            return instance.GetComponent<T>();
        }

        public T InstantiateIn<T>(string name, Transform parent)
        {
            var instance = (GameObject) UnityEngine.Object.Instantiate(Get(name), parent, false);
            return instance.GetComponent<T>();
        }

        /// <summary>
        /// Throws when no loaded holder has the prefab.
        /// </summary>
        protected GameObject Get(string name)
        {
            GameObject prefab;
            if (name == null || !prefabs_.TryGetValue(name, out prefab))
            {
                throw new ArgumentException("Prefab " + name + " is not in a loaded holder");
            }
            return prefab;
        }
    }
}
