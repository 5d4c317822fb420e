// Stand-in for UnityEngine's MonoBehaviour: a script component that receives the engine's messages and runs coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken_;
        internal bool onEnabled_;
        internal bool started_;

        /// <summary>
        /// Logs the message, as Debug.Log does.
        /// </summary>
        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>Runs the routine now up to its first yield, then resumes it from the frame loop.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (!gameObject_.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return CoroutineRunner.Start(this, routine);
        }

        public void StopCoroutine(Coroutine routine) => CoroutineRunner.Stop(this, c => c == routine);

        public void StopCoroutine(IEnumerator routine) => CoroutineRunner.Stop(this, c => c.routine_ == routine);

        public void StopAllCoroutines() => CoroutineRunner.Stop(this, c => true);
    }

    /// <summary>Finds and calls message methods (Update, OnDestroy, SendMessage targets...) by reflection, at any access level.</summary>
    internal static class MessageCache
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<(Type, string), MethodInfo> cache_ = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The most derived parameterless method of that name, or null.</summary>
        internal static MethodInfo Get(Type type, string name)
        {
            lock (cache_)
            {
                if (!cache_.TryGetValue((type, name), out MethodInfo method))
                {
                    method = Search(type, name, m => m.GetParameters().Length == 0);
                    cache_[(type, name)] = method;
                }
                return method;
            }
        }

        /// <summary>A method taking no argument or one argument that accepts value.</summary>
        internal static MethodInfo Find(Type type, string name, object value)
        {
            return Search(type, name, m =>
            {
                ParameterInfo[] p = m.GetParameters();
                if (p.Length == 0)
                {
                    return true;
                }
                if (p.Length != 1)
                {
                    return false;
                }
                return value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value);
            });
        }

        /// <summary>Sends a parameterless message if the behaviour's class defines it.</summary>
        internal static void Send(MonoBehaviour target, string name)
        {
            MethodInfo method = Get(target.GetType(), name);
            if (method != null)
            {
                Call(target, method, null);
            }
        }

        /// <summary>Calls the method; an exception it throws is logged, as the engine does, and does not stop the caller.</summary>
        internal static object Call(object target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        private static MethodInfo Search(Type type, string name, Predicate<MethodInfo> accept)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && accept(m))
                    {
                        return m;
                    }
                }
            }
            return null;
        }
    }
}
