using SolleTo.Infrastructure;
using UnityEngine;

namespace NguiTools
{
    /// <summary>
    /// Prefabs of NGUI widgets: InstantiateNGUIIn puts the clone under a parent as NGUI's AddChild
    /// does (at the parent's origin, unscaled, on the parent's layer; with no parent, at the root).
    /// </summary>
    public class PrefabsManagerNGUI : PrefabsManager
    {
        public T InstantiateNGUIIn<T>(string name, GameObject parent)
        {
            var instance = (GameObject) UnityEngine.Object.Instantiate(Get(name), parent != null ? parent.transform : null, false);
            instance.transform.localPosition = Vector3.zero;
            instance.transform.localRotation = Quaternion.identity;
            instance.transform.localScale = Vector3.one;
            instance.layer = parent != null ? parent.layer : instance.layer;
            return instance.GetComponent<T>();
        }

        /// <summary>
        /// InstantiateNGUIIn, with the text put in the clone's label.
        /// </summary>
        public T InstantiateNGUIInAndSetUIText<T>(string name, GameObject parent, string text)
        {
            var instance = InstantiateNGUIIn<Transform>(name, parent);
            instance.GetComponentInChildren<UILabel>(true).text = text;
            return instance.GetComponent<T>();
        }
    }
}
