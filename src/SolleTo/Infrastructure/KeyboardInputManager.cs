using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// Hotkeys: each frame a key pressed down runs the action bound to it. A key holds one action;
    /// binding it again replaces the action.
    /// </summary>
    public class KeyboardInputManager : SharedObject
    {
        private readonly Dictionary<KeyCode, Action> hotkeys_ = new Dictionary<KeyCode, Action>();
        private UnityEvent unityEvent_;

        public override void Init()
        {
            GetSharedObject(out unityEvent_);
            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public override void Dispose()
        {
            unityEvent_?.Unsubscribe(UnityEventType.Update, Update);
            hotkeys_.Clear();
        }

        public void AddHotkey(KeyCode key, Action action)
        {
            hotkeys_[key] = action;
        }

        private void Update()
        {
            foreach (var hotkey in new List<KeyValuePair<KeyCode, Action>>(hotkeys_))
            {
                if (Input.GetKeyDown(hotkey.Key))
                {
                    hotkey.Value.SafeInvoke();
                }
            }
        }
    }
}
