using System.Collections.Generic;
using UnityEngine;

namespace SolleTo.Utils.Unity
{
    /// <summary>
    /// Small helpers over GameObject hierarchies.
    /// </summary>
    public static class GameObjectUtils
    {
        /// <summary>
        /// Turns every collider under the object, inactive children included, on or off.
        /// </summary>
        public static void SwitchColliders(GameObject gameObject, bool enable)
        {
            foreach (var collider in gameObject.GetComponentsInChildren<Collider>(true))
            {
                collider.enabled = enable;
            }
        }

        public static T[] GetComponentsInChildren<T>(GameObject gameObject, bool includeInactive)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        /// <summary>
        /// Sets the object active only when that changes its state.
        /// </summary>
        public static void SwitchActive(this GameObject gameObject, bool active)
        {
            if (gameObject.activeSelf != active)
            {
                gameObject.SetActive(active);
            }
        }

        /// <summary>
        /// The first child of that name under the object (at any depth when recursive), or null.
        /// </summary>
        public static GameObject FindChild(this GameObject gameObject, string name, bool recursive)
        {
            if (gameObject == null)
            {
                return null;
            }
            foreach (Transform child in gameObject.transform)
            {
                GameObject found = child.name == name ? child.gameObject : recursive ? child.gameObject.FindChild(name, true) : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Puts the object and all its children on the layer.
        /// </summary>
        public static void SetLayer(this GameObject gameObject, int layer)
        {
            gameObject.layer = layer;
            foreach (Transform child in gameObject.transform)
            {
                child.gameObject.SetLayer(layer);
            }
        }
    }
}
