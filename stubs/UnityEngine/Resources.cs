// Stand-in for UnityEngine's Resources and TextAsset: assets read from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Loads from &lt;AppContext.BaseDirectory&gt;/Resources: a prefab is "&lt;path&gt;.prefab" (see PrefabLoader),
    /// a TextAsset any other file whose name without extension is the path's last part, a Texture2D a .png or .jpg file.
    /// Assets are cached by path and type.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<(string, Type), Object> cache_ = new Dictionary<(string, Type), Object>();

        internal static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (cache_.TryGetValue((path, systemTypeInstance), out Object cached) && cached != null)
            {
                return cached;
            }
            Object asset = LoadUncached(path, systemTypeInstance);
            if (asset != null)
            {
                cache_[(path, systemTypeInstance)] = asset;
            }
            return asset;
        }

        public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));

        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();

        /// <summary>Every asset of the type in the folder at path and its subfolders.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(Root, path);
            var result = new List<Object>();
            if (!Directory.Exists(dir))
            {
                return result.ToArray();
            }
            var seen = new HashSet<string>();
            foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                string relative = Path.GetRelativePath(Root, file).Replace('\\', '/');
                string assetPath = relative.Substring(0, relative.Length - Path.GetExtension(relative).Length);
                if (seen.Add(assetPath))
                {
                    Object asset = Load(assetPath, systemTypeInstance);
                    if (asset != null)
                    {
                        result.Add(asset);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// No asset is unloaded and the cache keeps every asset loaded so far in this stub, unlike
        /// Unity, which frees assets that nothing references any more.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();

        internal static void Clear()
        {
            cache_.Clear();
            PrefabLoader.Clear();
        }

        private static Object LoadUncached(string path, Type type)
        {
            bool any = type == typeof(Object);
            if (any || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                string prefab = FindFile(path, ext => ext == ".prefab");
                if (prefab != null)
                {
                    GameObject go = PrefabLoader.Load(prefab);
                    return typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : go;
                }
            }
            // When no type is given, a .png or .jpg file comes back from this stub as a TextAsset
            // of its raw bytes, unlike Unity, which returns the imported texture.
            if (any || type == typeof(TextAsset))
            {
                string file = FindFile(path, ext => ext != ".prefab");
                if (file != null)
                {
                    return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
                }
            }
            if (type == typeof(Texture2D) || type == typeof(Texture))
            {
                string file = FindFile(path, ext => ext == ".png" || ext == ".jpg");
                if (file != null)
                {
                    var texture = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(file) };
                    texture.LoadImage(File.ReadAllBytes(file));
                    return texture;
                }
            }
            return null;
        }

        /// <summary>The file under Root whose name without extension is the path's last part (exact case first).</summary>
        private static string FindFile(string path, Func<string, bool> acceptExtension)
        {
            string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? string.Empty);
            string name = Path.GetFileName(path);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            string[] candidates = Directory.GetFiles(dir)
                .Where(f => acceptExtension(Path.GetExtension(f).ToLowerInvariant()) && Path.GetExtension(f) != ".meta")
                .Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase))
                .OrderBy(f => f, StringComparer.Ordinal)
                .ToArray();
            return candidates.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name) ?? candidates.FirstOrDefault();
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] bytes_;

        internal TextAsset(byte[] bytes)
        {
            bytes_ = bytes;
        }

        public byte[] bytes => bytes_;

        /// <summary>The bytes read as UTF-8 (a byte order mark is dropped).</summary>
        public string text
        {
            get
            {
                using (var reader = new StreamReader(new MemoryStream(bytes_), Encoding.UTF8, true))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public override string ToString() => text;
    }
}
