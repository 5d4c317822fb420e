/*
 * Reuses map UI widgets by prefab name. Spawn hands out a pooled instance when one exists,
 * otherwise it creates a new one under the pool transform. In both cases it records which prefab
 * the widget came from. Recycle hides each widget and uses that record to file it back under its
 * prefab name. Widgets that the pool did not spawn are destroyed.
 */
using NguiTools;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace WorldMapModule
{
    public class WorldMapGraphicsPool : IDisposable
    {
        public WorldMapGraphicsPool(Transform poolTransform, PrefabsManagerNGUI prefabsManager)
        {
            poolTransform_ = poolTransform;
            prefabsManager_ = prefabsManager;
            // The pool root is deactivated, so newly created and recycled widgets stay hidden
            // until a caller reparents them and activates them.
            poolTransform_.gameObject.SetActive(false);
        }

        public UIWidget Spawn(string name)
        {
            List<UIWidget> pool;
            // A name that has no list yet, or an empty list, falls through to instantiation. Lists
            // are only created in Recycle.
            if (pools_.TryGetValue(name, out pool) && pool.Count > 0)
            {
                var result = pool[0];
                pool.RemoveAt(0);
                // Dictionary.Add throws if the widget is already recorded. Recycle removes the
                // record, so a widget can be spawned again only after it has been recycled.
                spawns_.Add(result, name);
                return result;
            }
            else
            {
                var result = prefabsManager_.InstantiateNGUIIn<UIWidget>(name, poolTransform_.gameObject);
                spawns_.Add(result, name);
                return result;
            }
        }

        public void Recycle(UIWidget[] widgets)
        {
            for (int i = 0; i < widgets.Length; i++)
            {
                widgets[i].gameObject.SetActive(false);
                string name;
                if (spawns_.TryGetValue(widgets[i], out name))
                {
                    List<UIWidget> pool;
                    if (!pools_.TryGetValue(name, out pool))
                    {
                        pool = new List<UIWidget>();
                        pools_.Add(name, pool);
                    }
                    spawns_.Remove(widgets[i]);
                    widgets[i].gameObject.transform.SetParent(poolTransform_);
                    pool.Add(widgets[i]);
                }
                else
                {
                    UnityEngine.Object.Destroy(widgets[i].gameObject);
                }
            }
        }

        public void Dispose()
        {
        }

        private Transform poolTransform_;
        private PrefabsManagerNGUI prefabsManager_;
        /// <summary>
        /// Idle widgets, keyed by prefab name.
        /// </summary>
        private Dictionary<string, List<UIWidget>> pools_ = new Dictionary<string, List<UIWidget>>();
        /// <summary>
        /// Widgets that are currently out of the pool, mapped to the prefab name they were spawned
        /// from.
        /// </summary>
        private Dictionary<UIWidget, string> spawns_ = new Dictionary<UIWidget, string>();
    }
}
