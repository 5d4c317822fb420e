using System;
using System.IO;

namespace SolleTo.Utils
{
    public static class IOUtils
    {
        /// <summary>
        /// Runs operation and returns false if it threw. The failure goes straight to the engine
        /// console, not through Log, since Log may itself be writing a file.
        /// </summary>
        public static bool TryOperation(Action operation)
        {
            try
            {
                operation();
                return true;
            }
            catch (Exception exc)
            {
                UnityEngine.Debug.LogWarning("IO operation failed: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Creates the folder if needed and writes text over the file.
        /// </summary>
        public static bool TrySaveText(string path, string text)
        {
            return TryOperation(() =>
            {
                string directory = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(directory))
                    Directory.CreateDirectory(directory);
                File.WriteAllText(path, text);
            });
        }
    }
}
