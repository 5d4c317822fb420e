/*
 * Init subscribes Update to the shared UnityEvent. Each frame, Update first reports released keys,
 * then newly pressed keys, then runs the hotkey actions. The pressed list records the keys already
 * reported down, so ButtonPressed fires once per press and ButtonReleased once when the key comes
 * up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// Hotkeys: each frame a key pressed down runs the action bound to it. A key holds one action;
    /// binding it again replaces the action. Every key pressed down raises ButtonPressed, and
    /// ButtonReleased when it comes up.
    /// </summary>
    public class KeyboardInputManager : SharedObject
    {
        /// <summary>
        /// All KeyCode values, read once and scanned only on frames where some key went down.
        /// </summary>
        private static readonly KeyCode[] keys_ = (KeyCode[]) Enum.GetValues(typeof(KeyCode));

        private readonly Dictionary<KeyCode, Action> hotkeys_ = new Dictionary<KeyCode, Action>();
        private readonly List<KeyCode> pressed_ = new List<KeyCode>();
        private UnityEvent unityEvent_;

        public event EventHandler<InputEventArgs> ButtonPressed;

        public event EventHandler<InputEventArgs> ButtonReleased;

        public override void Init()
        {
            // Requires a UnityEvent to be registered; Update does not run before Init.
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
            // Walks backward so that RemoveAt leaves the indices still to be visited unchanged.
            for (int i = pressed_.Count - 1; i >= 0; i--)
            {
                if (!Input.GetKey(pressed_[i]))
                {
                    var key = pressed_[i];
                    pressed_.RemoveAt(i);
                    ButtonReleased.SafeInvoke(this, new InputEventArgs { keyCode = key });
                }
            }
            // The full key scan is skipped on frames with no new key press.
            if (Input.anyKeyDown)
            {
                foreach (var key in keys_)
                {
                    if (Input.GetKeyDown(key) && !pressed_.Contains(key))
                    {
                        pressed_.Add(key);
                        ButtonPressed.SafeInvoke(this, new InputEventArgs { keyCode = key });
                    }
                }
            }
            // Iterates over a copy so that an action can call AddHotkey without changing the
            // dictionary during enumeration, which would throw.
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
