// Stand-in for UnityEngine's PlayerPrefs: typed key-value pairs kept in PlayerPrefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Values live in memory and reach the file on Save (and when the host quits).</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// The lock lets any thread use these methods, whereas Unity allows PlayerPrefs only on the
        /// main thread and throws on other threads.
        /// </summary>
        private static readonly object lock_ = new object();
        private static Dictionary<string, object> values_;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        public static void SetInt(string key, int value) => Set(key, value);

        public static void SetFloat(string key, float value) => Set(key, value);

        public static void SetString(string key, string value) => Set(key, value);

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) => Get(key, out object v) && v is int i ? i : defaultValue;

        public static float GetFloat(string key) => GetFloat(key, 0f);

        public static float GetFloat(string key, float defaultValue) => Get(key, out object v) && v is float f ? f : defaultValue;

        public static string GetString(string key) => GetString(key, string.Empty);

        public static string GetString(string key, string defaultValue) => Get(key, out object v) && v is string s ? s : defaultValue;

        public static bool HasKey(string key) => Get(key, out _);

        public static void DeleteKey(string key)
        {
            lock (lock_)
            {
                Values.Remove(key);
            }
        }

        public static void DeleteAll()
        {
            lock (lock_)
            {
                Values.Clear();
            }
        }

        /// <summary>Writes every value to the file.</summary>
        public static void Save()
        {
            lock (lock_)
            {
                if (values_ == null)
                {
                    return;
                }
                using (var stream = File.Create(FilePath))
                using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
                {
                    writer.WriteStartObject();
                    foreach (KeyValuePair<string, object> pair in values_)
                    {
                        writer.WriteStartObject(pair.Key);
                        switch (pair.Value)
                        {
                            case int i:
                                writer.WriteNumber("int", i);
                                break;
                            case float f:
                                writer.WriteNumber("float", f);
                                break;
                            default:
                                writer.WriteString("string", (string)pair.Value);
                                break;
                        }
                        writer.WriteEndObject();
                    }
                    writer.WriteEndObject();
                }
            }
        }

        /// <summary>Forgets the values in memory; they are read from the file again on next use.</summary>
        internal static void Reset()
        {
            lock (lock_)
            {
                values_ = null;
            }
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values_ == null)
                {
                    values_ = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FilePath)))
                        {
                            foreach (JsonProperty entry in doc.RootElement.EnumerateObject())
                            {
                                foreach (JsonProperty typed in entry.Value.EnumerateObject())
                                {
                                    values_[entry.Name] = typed.Name == "int" ? typed.Value.GetInt32()
                                        : typed.Name == "float" ? typed.Value.GetSingle()
                                        : (object)typed.Value.GetString();
                                }
                            }
                        }
                    }
                }
                return values_;
            }
        }

        private static void Set(string key, object value)
        {
            lock (lock_)
            {
                Values[key] = value;
            }
        }

        private static bool Get(string key, out object value)
        {
            lock (lock_)
            {
                return Values.TryGetValue(key, out value);
            }
        }
    }
}
