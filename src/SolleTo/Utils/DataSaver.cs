/*
 * Saves objects as pretty-printed JsonUtility JSON in files under PersistanceManager.directory and
 * loads them back.
 */
namespace SolleTo.Utils
{
    using System.IO;
    using UnityEngine;

    public static class DataSaver
    {
        public static void Save<DATA>(DATA data, string fileName, string encrypt = default)
        {
            string json = JsonUtility.ToJson(data, true);

            string path = Path.Combine(PersistanceManager.directory, fileName);

            // Writing goes through IOUtils.TrySaveText, which decides what happens when saving
            // fails.
            IOUtils.TrySaveText(path, json);
        }

        public static DATA Load<DATA>(string file, string encrypt = default)
        {
            string path = Path.Combine(PersistanceManager.directory, file);

            // A missing file and unparseable JSON both return default(DATA), null for classes.
            // Errors from ReadAllText are outside the try and propagate.
            if (File.Exists(path))
            {
                var json = File.ReadAllText(path);

                try
                {
                    return JsonUtility.FromJson<DATA>(json);
                }
                catch
                {
                    Log.Error("Failed to read save file");

                    return default;
                }
            }
            return default;
        }
    }
}
