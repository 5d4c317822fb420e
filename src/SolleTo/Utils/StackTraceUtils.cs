/*
 * Turns the current call stack into log text. The full form prints each frame with file and line
 * data; the short form prints one "Type.Method" per line.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace SolleTo.Utils
{
    public static class StackTraceUtils
    {
        /// <summary>
        /// The caller's stack, skipping the given frames; a shortened stack keeps only the method
        /// names.
        /// </summary>
        public static string GetStack(int skipFrames, bool shorten)
        {
            // File and line data are requested only for the full form, since the short form never
            // prints them.
            var trace = new StackTrace(skipFrames, !shorten);
            if (!shorten)
            {
                // The leading line break puts the first frame below any message this text is
                // appended to.
                return Environment.NewLine + trace;
            }
            var builder = new StringBuilder();
            foreach (var frame in trace.GetFrames())
            {
                var method = frame.GetMethod();
                // Frames with no method are skipped. A null declaring type leaves nothing before
                // the dot.
                if (method != null)
                {
                    builder.Append(Environment.NewLine).Append(method.DeclaringType?.Name).Append('.').Append(method.Name);
                }
            }
            return builder.ToString();
        }
    }
}
