// Stand-in for UnityEngine's Object: names, ids, Destroy at the end of the frame, "destroyed equals null", Instantiate and Find.
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        private static int nextInstanceId_;

        private int instanceId_ = Interlocked.Increment(ref nextInstanceId_);
        private string name_ = string.Empty;
        internal bool destroyed_;

        /// <summary>
        /// In this stub the name can still be read and set after the object is destroyed, while
        /// Unity throws a MissingReferenceException.
        /// </summary>
        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() => name_;

        internal virtual void SetName(string value)
        {
            name_ = value;
        }

        public int GetInstanceID() => instanceId_;

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public override bool Equals(object other)
        {
            if (other is Object o)
            {
                return this == o;
            }
            return other == null && destroyed_;
        }

        public override int GetHashCode() => instanceId_;

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = x is null;
            bool yNull = y is null;
            if (xNull && yNull)
            {
                return true;
            }
            if (yNull)
            {
                return x.destroyed_;
            }
            if (xNull)
            {
                return y.destroyed_;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object exists) => !(exists is null) && !exists.destroyed_;

        /// <summary>Destroys the object at the end of the current frame.</summary>
        public static void Destroy(Object obj) => EngineHost.ScheduleDestroy(obj, 0f);

        /// <summary>Destroys the object at the end of the frame in which t seconds of game time have passed.</summary>
        public static void Destroy(Object obj, float t) => EngineHost.ScheduleDestroy(obj, t);

        public static void DestroyImmediate(Object obj) => EngineHost.DestroyNow(obj);

        /// <summary>
        /// allowDestroyingAssets is ignored, so this acts as the one-argument form, while Unity
        /// refuses to destroy an asset unless that flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) => EngineHost.DestroyNow(obj);

        /// <summary>Scenes are never unloaded here, so every object already survives.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static Object Instantiate(Object original) => ObjectCloner.Instantiate(original, null, true, null, null);

        public static Object Instantiate(Object original, Transform parent) => ObjectCloner.Instantiate(original, parent, false, null, null);

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            return ObjectCloner.Instantiate(original, parent, instantiateInWorldSpace, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return ObjectCloner.Instantiate(original, null, true, position, rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return ObjectCloner.Instantiate(original, parent, true, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Instantiate((Object)original, parent, worldPositionStays);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation, parent);
        }

        /// <summary>GameObjects active in the scene, or components on them, of the given type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            var result = new List<Object>();
            foreach (GameObject go in EngineHost.sceneObjects_.ToArray())
            {
                if (go.destroyed_ || !go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    result.Add(go);
                    continue;
                }
                foreach (Component c in go.components_)
                {
                    if (type.IsInstanceOfType(c))
                    {
                        result.Add(c);
                    }
                }
            }
            return result.ToArray();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            Object[] found = FindObjectsOfType(typeof(T));
            var result = new T[found.Length];
            Array.Copy(found, result, found.Length);
            return result;
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] found = FindObjectsOfType(type);
            return found.Length > 0 ? found[0] : null;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        /// <summary>A shallow copy with its own instance id, for assets such as materials.</summary>
        internal virtual Object CloneShallow()
        {
            var copy = (Object)MemberwiseClone();
            copy.instanceId_ = Interlocked.Increment(ref nextInstanceId_);
            copy.destroyed_ = false;
            return copy;
        }
    }
}
