// Stand-in for UnityEngine's Debug: log lines go to standard output; drawing helpers do nothing.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Write(null, message);

        /// <summary>
        /// The context object is ignored in this stub. Unity uses it to link the log entry to that
        /// object in the Editor.
        /// </summary>
        public static void Log(object message, Object context) => Write(null, message);

        public static void LogFormat(string format, params object[] args) => Write(null, string.Format(format, args));

        public static void LogWarning(object message) => Write("Warning: ", message);

        public static void LogWarning(object message, Object context) => Write("Warning: ", message);

        public static void LogWarningFormat(string format, params object[] args) => Write("Warning: ", string.Format(format, args));

        public static void LogError(object message) => Write("Error: ", message);

        public static void LogError(object message, Object context) => Write("Error: ", message);

        public static void LogErrorFormat(string format, params object[] args) => Write("Error: ", string.Format(format, args));

        public static void LogException(Exception exception) => Write("Exception: ", exception);

        public static void LogException(Exception exception, Object context) => Write("Exception: ", exception);

        public static void Assert(bool condition)
        {
            if (!condition)
            {
                Write("Assertion failed", string.Empty);
            }
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition)
            {
                Write("Assertion failed: ", message);
            }
        }

        /// <summary>
        /// Every DrawLine and DrawRay overload does nothing in this stub. Unity draws the line in
        /// the Scene view for the given duration.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
        {
        }

        private static void Write(string prefix, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Out.WriteLine(prefix == null ? text : prefix + text);
        }
    }
}
