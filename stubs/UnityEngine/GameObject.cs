// Stand-in for UnityEngine's GameObject: a named node of the scene that carries components and an active flag.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components_ = new List<Component>();
        internal bool activeSelf_ = true;

        /// <summary>True once the object belongs to the running scene (false for loaded prefab templates).</summary>
        internal bool inScene_;

        /// <summary>True for the root of a prefab loaded by Resources: its clones get blank children for unset widget fields.</summary>
        internal bool isPrefab_;

        private readonly Transform transform_;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        /// <summary>Builds an object that is not in the scene yet (prefab templates and clones under construction).</summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform_ = new Transform();
            transform_.gameObject_ = this;
            components_.Add(transform_);
            if (inScene)
            {
                EngineHost.EnterScene(this);
            }
        }

        public Transform transform => transform_;

        public GameObject gameObject => this;

        /// <summary>
        /// Any int is stored as the layer here. Unity only accepts 0 to 31 and logs an error for
        /// other values.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Any string is accepted as a tag here. Unity throws when setting a tag that is not
        /// defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf => activeSelf_;

        public bool activeInHierarchy => inScene_ && ActiveInTree;

        /// <summary>activeSelf of this object and all its parents, whether or not it is in the scene.</summary>
        internal bool ActiveInTree
        {
            get
            {
                for (Transform t = transform_; t != null; t = t.parent_)
                {
                    if (!t.gameObject_.activeSelf_)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelf_ == value)
            {
                return;
            }
            activeSelf_ = value;
            EngineHost.RefreshTree(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// Cylinder, Plane and Quad all get a BoxCollider in this stub. Unity gives a Cylinder a
        /// CapsuleCollider and a Plane or Quad a MeshCollider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>();
            go.AddComponent<MeshRenderer>();
            switch (type)
            {
                case PrimitiveType.Sphere:
                    go.AddComponent<SphereCollider>();
                    break;
                case PrimitiveType.Capsule:
                    go.AddComponent<CapsuleCollider>();
                    break;
                default:
                    go.AddComponent<BoxCollider>();
                    break;
            }
            return go;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds the component (and the ones its [RequireComponent] names); Awake and OnEnable run now if the object is active.</summary>
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type required in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                {
                    if (required != null && GetComponent(required) == null)
                    {
                        AddComponent(required);
                    }
                }
            }
            Component component = AttachNew(componentType);
            if (component is MonoBehaviour behaviour && inScene_)
            {
                EngineHost.RegisterBehaviour(behaviour);
                EngineHost.UpdateBehaviour(behaviour);
            }
            return component;
        }

        /// <summary>Creates and attaches a component without sending it any message.</summary>
        internal Component AttachNew(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject_ = this;
            components_.Add(component);
            return component;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in components_)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var result = new List<T>();
            foreach (Component c in components_)
            {
                if (c is T t)
                {
                    result.Add(t);
                }
            }
            return result.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            return components_.FindAll(type.IsInstanceOfType).ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);

        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);

        /// <summary>This object first, then its children depth-first; inactive ones are skipped unless asked for.</summary>
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !ActiveInTree)
            {
                return null;
            }
            return FindInChildren(this, type, includeInactive);
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var result = new List<T>();
            GetComponentsInChildren(includeInactive, result);
            return result.ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            if (!includeInactive && !ActiveInTree)
            {
                return;
            }
            CollectInChildren(this, includeInactive, result);
        }

        public Component[] GetComponentsInChildren(Type type) => GetComponentsInChildren(type, false);

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var all = new List<Component>();
            GetComponentsInChildren(includeInactive, all);
            return all.FindAll(type.IsInstanceOfType).ToArray();
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        /// <summary>Calls the named method (any access level) on every MonoBehaviour of this active object.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (Component c in components_.ToArray())
            {
                if (c is MonoBehaviour behaviour && !behaviour.destroyed_)
                {
                    MethodInfo method = MessageCache.Find(behaviour.GetType(), methodName, value);
                    if (method != null)
                    {
                        received = true;
                        MessageCache.Call(behaviour, method, method.GetParameters().Length == 0 ? null : new[] { value });
                    }
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        private static Component FindInChildren(GameObject go, Type type, bool includeInactive)
        {
            Component own = go.GetComponent(type);
            if (own != null)
            {
                return own;
            }
            foreach (Transform child in go.transform_.children_)
            {
                if (includeInactive || child.gameObject_.activeSelf_)
                {
                    Component found = FindInChildren(child.gameObject_, type, includeInactive);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> result)
        {
            foreach (Component c in go.components_)
            {
                if (c is T t)
                {
                    result.Add(t);
                }
            }
            foreach (Transform child in go.transform_.children_)
            {
                if (includeInactive || child.gameObject_.activeSelf_)
                {
                    CollectInChildren(child.gameObject_, includeInactive, result);
                }
            }
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public enum PrimitiveType
    {
        Sphere = 0,
        Capsule = 1,
        Cylinder = 2,
        Cube = 3,
        Plane = 4,
        Quad = 5
    }
}
