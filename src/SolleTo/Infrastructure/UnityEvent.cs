/*
 * Each instance joins a static list on Init, and the first one creates a persistent
 * UnityEventComponent whose NullEvent feeds the static Dispatch. The last instance disposed
 * destroys that component, and a later Init creates a new one. Dispatch runs the due delayed
 * actions before Update handlers, then calls each instance in Init order, and each instance calls
 * its own handlers for that event type. Focus changes reported by the component drive IsPlaying.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// Per-frame work: subscribers of each UnityEventType are called, in subscription order, from a
    /// UnityEventComponent that the first UnityEvent creates. The statics give the frame's times and
    /// run actions a number of frames later.
    /// </summary>
    public class UnityEvent : SharedObject
    {
        private static UnityEventComponent component_;
        private static readonly List<UnityEvent> instances_ = new List<UnityEvent>();
        private static readonly List<KeyValuePair<int, Action>> nextUpdates_ = new List<KeyValuePair<int, Action>>();
        /// <summary>
        /// Starts true and changes only through HandleFocusChanged.
        /// </summary>
        private static bool isPlaying_ = true;

        private readonly Dictionary<UnityEventType, List<Action>> handlers_ = new Dictionary<UnityEventType, List<Action>>();
        /// <summary>
        /// Reused buffer that holds a snapshot of the handlers being called.
        /// </summary>
        private readonly List<Action> calling_ = new List<Action>();

        public static event Action IsPlayingChanged;

        public static bool IsPlaying
        {
            get { return isPlaying_; }
        }

        public static float time
        {
            get { return Time.time; }
        }

        public static float unscaledTime
        {
            get { return Time.unscaledTime; }
        }

        public static float deltaTime
        {
            get { return Time.deltaTime; }
        }

        public static float realtimeSinceStartup
        {
            get { return Time.realtimeSinceStartup; }
        }

        /// <summary>
        /// Runs the action on the Update of the frame that comes the given number of frames later.
        /// </summary>
        public static void OnNextUpdate(Action action, int frames = 1)
        {
            lock (nextUpdates_)
            {
                // Frame counts below one become one, so an action never runs in the frame it was
                // queued: with frameCount 100 and frames 3 it is due at frame 103. Every access to
                // the list is under its lock.
                nextUpdates_.Add(new KeyValuePair<int, Action>(Time.frameCount + Math.Max(frames, 1), action));
            }
        }

        public override void Init()
        {
            instances_.Add(this);
            if (component_ == null)
            {
                var go = new GameObject("UnityEvent");
                // DontDestroyOnLoad keeps the dispatcher alive across scene loads.
                UnityEngine.Object.DontDestroyOnLoad(go);
                component_ = go.AddComponent<UnityEventComponent>();
                component_.NullEvent += Dispatch;
                component_.FocusChanged += HandleFocusChanged;
            }
        }

        public override void Dispose()
        {
            instances_.Remove(this);
            handlers_.Clear();
            // The component is destroyed only when no instance remains.
            if (instances_.Count == 0 && component_ != null)
            {
                UnityEngine.Object.Destroy(component_.gameObject);
                component_ = null;
            }
        }

        public void Subscribe(UnityEventType type, Action handler, string name = null)
        {
            List<Action> list;
            if (!handlers_.TryGetValue(type, out list))
            {
                list = new List<Action>();
                handlers_[type] = list;
            }
            // Duplicates are not checked, so a handler added twice runs twice per event.
            list.Add(handler);
        }

        /// <summary>
        /// Calls the handler on every Update.
        /// </summary>
        public void Subscribe(Action handler)
        {
            Subscribe(UnityEventType.Update, handler);
        }

        public void Unsubscribe(Action handler)
        {
            Unsubscribe(UnityEventType.Update, handler);
        }

        public void Unsubscribe(UnityEventType type, Action handler)
        {
            List<Action> list;
            if (handlers_.TryGetValue(type, out list))
            {
                // List.Remove removes only the first match, so one Unsubscribe undoes one
                // Subscribe.
                list.Remove(handler);
            }
        }

        private void Call(UnityEventType type)
        {
            List<Action> list;
            if (!handlers_.TryGetValue(type, out list) || list.Count == 0)
            {
                return;
            }
            calling_.Clear();
            // Calling a snapshot lets handlers subscribe or unsubscribe during the call without
            // breaking the loop; such changes take effect on the next event.
            calling_.AddRange(list);
            foreach (var handler in calling_)
            {
                try
                {
                    handler();
                }
                catch (Exception e)
                {
                    // An exception is logged and the remaining handlers still run.
                    Log.Exception(e);
                }
            }
        }

        private static void Dispatch(UnityEventType type)
        {
            if (type == UnityEventType.Update)
            {
                // Delayed actions run before any Update handler of the frame.
                RunNextUpdates();
            }
            for (var i = 0; i < instances_.Count; i++)
            {
                instances_[i].Call(type);
            }
        }

        private static void RunNextUpdates()
        {
            List<Action> due = null;
            lock (nextUpdates_)
            {
                // Scanning backward lets RemoveAt work in place, and inserting at the front keeps
                // queue order: with A due, B not due and C due, the due list becomes A, C.
                for (var i = nextUpdates_.Count - 1; i >= 0; i--)
                {
                    if (nextUpdates_[i].Key <= Time.frameCount)
                    {
                        (due ??= new List<Action>()).Insert(0, nextUpdates_[i].Value);
                        nextUpdates_.RemoveAt(i);
                    }
                }
            }
            if (due == null)
            {
                return;
            }
            // Actions run outside the lock, so one can queue another; the new action gets a later
            // frame and does not run now.
            foreach (var action in due)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Log.Exception(e);
                }
            }
        }

        private static void HandleFocusChanged(bool focus)
        {
            // IsPlayingChanged fires only when the focus differs from the current state.
            if (isPlaying_ == focus)
            {
                return;
            }
            isPlaying_ = focus;
            IsPlayingChanged.SafeInvoke();
        }
    }
}
