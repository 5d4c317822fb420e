// Stand-in for UnityEngine's AssetBundle: a bundle file here holds prefab text (the Resources prefab format), its main asset.
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private AssetBundle()
        {
        }

        /// <summary>The prefab template read from the bundle's text.</summary>
        public Object mainAsset { get; private set; }

        /// <summary>Null (with an error logged) when the file is missing.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return Create(Path.GetFileNameWithoutExtension(path), File.ReadAllBytes(path));
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            return binary == null ? null : Create("bundle", binary);
        }

        /// <summary>Unloads the bundle; with true, also destroys its main asset.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects && mainAsset != null)
            {
                DestroyImmediate(mainAsset);
            }
            destroyed_ = true;
        }

        private static AssetBundle Create(string name, byte[] bytes)
        {
            string text = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true).ReadToEnd();
            return new AssetBundle { name = name, mainAsset = PrefabLoader.Parse(name, text) };
        }
    }
}
