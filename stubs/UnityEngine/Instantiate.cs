// Stand-in for UnityEngine's Object.Instantiate: clones a whole hierarchy and points the clones' fields at the cloned objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        private const int MaxDepth = 10;

        /// <summary>
        /// Clones original (a GameObject, or a component together with its GameObject) with its children and components.
        /// Serialized fields are copied; references to objects inside the cloned hierarchy go to their clones.
        /// </summary>
        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = original.CloneShallow();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
            {
                if (pair.Key is Component component)
                {
                    CopyFields(component, pair.Value, map, 0);
                }
            }
            clone.name = source.name + "(Clone)";
            if (source.isPrefab_)
            {
                foreach (Component component in clone.GetComponentsInChildren<Component>(true))
                {
                    PrefabLoader.AddBlankChildren(component, 1);
                }
            }
            Transform t = clone.transform;
            if (parent != null)
            {
                t.SetParentSilently(parent, false);
            }
            if (position.HasValue)
            {
                t.position = position.Value;
                t.rotation = rotation.Value;
            }
            else if (parent == null || worldSpace)
            {
                t.position = source.transform.position;
                t.rotation = source.transform.rotation;
            }
            if (parent == null || parent.gameObject.inScene_)
            {
                EngineHost.EnterScene(clone);
            }
            return original is Component c ? map[c] : clone;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name, false) { layer = source.layer, tag = source.tag };
            clone.activeSelf_ = source.activeSelf_;
            map[source] = clone;
            map[source.transform] = clone.transform;
            foreach (Component c in source.components_)
            {
                if (!(c is Transform))
                {
                    map[c] = clone.AttachNew(c.GetType());
                }
            }
            foreach (Transform child in source.transform.children_)
            {
                GameObject childClone = CloneTree(child.gameObject_, map);
                childClone.transform.parent_ = clone.transform;
                clone.transform.children_.Add(childClone.transform);
            }
            return clone;
        }

        private static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields.Of(source.GetType()))
            {
                f.SetValue(target, CloneValue(f.GetValue(source), map, depth));
            }
        }

        private static object CloneValue(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                // A null field inside a nested plain class stays null in the clone here, whereas
                // Unity's serializer gives such a field of a [Serializable] class a fresh default
                // instance when it copies it.
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _:
                case ValueType _:
                    return value;
                case Array array:
                    Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        arrayCopy.SetValue(CloneValue(array.GetValue(i), map, depth), i);
                    }
                    return arrayCopy;
                case IList list:
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                    {
                        listCopy.Add(CloneValue(item, map, depth));
                    }
                    return listCopy;
                default:
                    if (depth >= MaxDepth)
                    {
                        return null;
                    }
                    object copy = SerializedFields.CreateInstance(value.GetType());
                    CopyFields(value, copy, map, depth + 1);
                    return copy;
            }
        }
    }
}
