// Stand-in for UnityEngine's Input: keys, mouse, its wheel and one touch, as fed by EngineHost; Down and Up hold for exactly one frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> held_ = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down_ = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> up_ = new HashSet<KeyCode>();
        private static readonly List<(KeyCode key, bool down, Vector3? mouse)> pending_ = new List<(KeyCode, bool, Vector3?)>();
        private static string pendingString_ = string.Empty;
        private static float scroll_;
        private static float pendingScroll_;
        private static Vector3 previousMouse_;
        private static Touch touch_;
        private static bool touchActive_;

        public static Vector3 mousePosition { get; private set; }

        public static string inputString { get; private set; } = string.Empty;

        /// <summary>
        /// Stored but never read in this stub, where at most one touch is ever reported; in Unity
        /// the flag decides whether the system handles several touches at once.
        /// </summary>
        public static bool multiTouchEnabled { get; set; } = true;

        public static bool anyKey => held_.Count > 0;

        public static bool anyKeyDown => down_.Count > 0;

        /// <summary>Touch 0 follows the left mouse button: Began, Moved or Stationary while held, Ended on release.</summary>
        public static int touchCount => touchActive_ ? 1 : 0;

        public static Touch[] touches => touchActive_ ? new[] { touch_ } : new Touch[0];

        public static Touch GetTouch(int index)
        {
            if (!touchActive_ || index != 0)
            {
                throw new ArgumentException("Index out of bounds.");
            }
            return touch_;
        }

        public static bool GetKey(KeyCode key) => held_.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down_.Contains(key);

        public static bool GetKeyUp(KeyCode key) => up_.Contains(key);

        public static bool GetKey(string name) => held_.Contains(KeyFromName(name));

        public static bool GetKeyDown(string name) => down_.Contains(KeyFromName(name));

        public static bool GetKeyUp(string name) => up_.Contains(KeyFromName(name));

        public static bool GetMouseButton(int button) => held_.Contains(KeyCode.Mouse0 + button);

        public static bool GetMouseButtonDown(int button) => down_.Contains(KeyCode.Mouse0 + button);

        public static bool GetMouseButtonUp(int button) => up_.Contains(KeyCode.Mouse0 + button);

        /// <summary>Horizontal and Vertical from the arrow and WASD keys (-1, 0 or 1); Mouse X and Y from the mouse move; Mouse ScrollWheel from the wheel this frame; other axes 0.</summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                // Horizontal and Vertical come out raw here, jumping straight between -1, 0 and 1
                // on the frame a key changes, unlike Unity's GetAxis, which eases them in and out
                // by the axis sensitivity and gravity the way GetAxisRaw does not.
                case "Horizontal":
                    return Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A);
                case "Vertical":
                    return Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S);
                case "Mouse X":
                    return (mousePosition.x - previousMouse_.x) * 0.1f;
                case "Mouse Y":
                    return (mousePosition.y - previousMouse_.y) * 0.1f;
                case "Mouse ScrollWheel":
                    return scroll_;
                default:
                    // An axis name that is not listed above gives 0 in this stub, unlike Unity,
                    // which throws an ArgumentException for an axis that is not set up.
                    return 0f;
            }
        }

        internal static void Queue(KeyCode key, bool down, Vector3? mouse)
        {
            pending_.Add((key, down, mouse));
        }

        internal static void QueueString(string text)
        {
            pendingString_ += text;
        }

        internal static void QueueScroll(float delta)
        {
            pendingScroll_ += delta;
        }

        /// <summary>Applies the queued input; a key changes at most once a frame, later changes wait for the next frame.</summary>
        internal static void BeginFrame()
        {
            down_.Clear();
            up_.Clear();
            previousMouse_ = mousePosition;
            int applied = 0;
            foreach ((KeyCode key, bool down, Vector3? mouse) in pending_)
            {
                bool changes = down != held_.Contains(key);
                if (changes && (down_.Contains(key) || up_.Contains(key)))
                {
                    break;
                }
                if (changes && down)
                {
                    held_.Add(key);
                    down_.Add(key);
                }
                else if (changes)
                {
                    held_.Remove(key);
                    up_.Add(key);
                }
                if (mouse.HasValue)
                {
                    mousePosition = mouse.Value;
                }
                applied++;
            }
            pending_.RemoveRange(0, applied);
            inputString = pendingString_;
            pendingString_ = string.Empty;
            scroll_ = pendingScroll_;
            pendingScroll_ = 0f;
            UpdateTouch();
        }

        internal static void Reset()
        {
            held_.Clear();
            down_.Clear();
            up_.Clear();
            pending_.Clear();
            pendingString_ = string.Empty;
            inputString = string.Empty;
            scroll_ = 0f;
            pendingScroll_ = 0f;
            mousePosition = Vector3.zero;
            previousMouse_ = Vector3.zero;
            touchActive_ = false;
            touch_ = default;
            multiTouchEnabled = true;
        }

        private static void UpdateTouch()
        {
            Vector2 delta = mousePosition - previousMouse_;
            if (down_.Contains(KeyCode.Mouse0))
            {
                touchActive_ = true;
                touch_ = new Touch { fingerId = 0, phase = TouchPhase.Began };
                delta = Vector2.zero;
            }
            else if (up_.Contains(KeyCode.Mouse0))
            {
                touch_.phase = TouchPhase.Ended;
            }
            else if (held_.Contains(KeyCode.Mouse0))
            {
                touch_.phase = delta == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved;
            }
            else
            {
                touchActive_ = false;
            }
            touch_.position = mousePosition;
            touch_.deltaPosition = delta;
        }

        private static float Axis(KeyCode a, KeyCode b) => held_.Contains(a) || held_.Contains(b) ? 1f : 0f;

        /// <summary>Unity's key names: "a", "1", "space", "return", "escape", "up", "left shift", "[1]", "f1"...</summary>
        private static KeyCode KeyFromName(string name)
        {
            string n = name.Trim().ToLowerInvariant();
            if (n.Length == 1 && n[0] >= '0' && n[0] <= '9')
            {
                return KeyCode.Alpha0 + (n[0] - '0');
            }
            if (n.Length == 3 && n[0] == '[' && n[2] == ']' && n[1] >= '0' && n[1] <= '9')
            {
                return KeyCode.Keypad0 + (n[1] - '0');
            }
            switch (n)
            {
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "enter": return KeyCode.KeypadEnter;
                case "left ctrl": return KeyCode.LeftControl;
                case "right ctrl": return KeyCode.RightControl;
                case "left cmd": return KeyCode.LeftCommand;
                case "right cmd": return KeyCode.RightCommand;
                case "page up": return KeyCode.PageUp;
                case "page down": return KeyCode.PageDown;
            }
            if (Enum.TryParse(n.Replace(" ", string.Empty), true, out KeyCode key))
            {
                return key;
            }
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
    }

    /// <summary>
    /// Unity's Touch also carries rawPosition, deltaTime, tapCount, pressure, radius, type and
    /// more, which this stub leaves out; only fingerId, position, deltaPosition and phase are ever
    /// set here.
    /// </summary>
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }
}
