// Stand-in for Unity's serialization rules: which fields of a script Unity keeps (shared by Instantiate, prefabs and JsonUtility).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        private static readonly Dictionary<Type, FieldInfo[]> cache_ = new Dictionary<Type, FieldInfo[]>();

        /// <summary>Public fields and [SerializeField] fields of serializable types, base class fields first; not static, readonly or [NonSerialized].</summary>
        internal static FieldInfo[] Of(Type type)
        {
            lock (cache_)
            {
                if (cache_.TryGetValue(type, out FieldInfo[] fields))
                {
                    return fields;
                }
                var chain = new List<Type>();
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    chain.Insert(0, t);
                }
                var list = new List<FieldInfo>();
                foreach (Type t in chain)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        {
                            continue;
                        }
                        if (IsSerializable(f.FieldType))
                        {
                            list.Add(f);
                        }
                    }
                }
                fields = list.ToArray();
                cache_[type] = fields;
                return fields;
            }
        }

        /// <summary>Finds a serialized field by name.</summary>
        internal static FieldInfo Find(Type type, string name)
        {
            foreach (FieldInfo f in Of(type))
            {
                if (f.Name == name)
                {
                    return f;
                }
            }
            return null;
        }

        internal static bool IsSerializable(Type type)
        {
            if (IsPlain(type) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            Type element = ElementType(type);
            if (element != null)
            {
                return ElementType(element) == null && IsSerializable(element);
            }
            return IsSerializableClass(type);
        }

        /// <summary>Primitives, enums, strings and [Serializable] structs: copied by value.</summary>
        internal static bool IsPlain(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string)
                || (type.IsValueType && type.IsDefined(typeof(SerializableAttribute), false));
        }

        /// <summary>A [Serializable] class of the game's own (not a delegate, not a collection of the .NET library).</summary>
        internal static bool IsSerializableClass(Type type)
        {
            return type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Delegate).IsAssignableFrom(type) && type.Assembly != typeof(object).Assembly
                && !typeof(Object).IsAssignableFrom(type);
        }

        /// <summary>The element type of an array or a List&lt;T&gt;, else null.</summary>
        internal static Type ElementType(Type type)
        {
            if (type.IsArray && type.GetArrayRank() == 1)
            {
                return type.GetElementType();
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return type.GetGenericArguments()[0];
            }
            return null;
        }

        internal static object CreateInstance(Type type)
        {
            try
            {
                return Activator.CreateInstance(type, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(type);
            }
        }
    }
}
