using SolleTo.Infrastructure.FileSystem;
using UnityEngine;

namespace CraftyBundles
{
    public static class RenderHierarchyUtils
    {
        /// <summary>
        /// An instance of the loaded bundle's main object; false when the bundle did not load.
        /// </summary>
        public static bool TryInstansiate(FileHolder fileHolder, out GameObject instance)
        {
            instance = fileHolder != null && fileHolder.loadedAssetBundle != null ? fileHolder.Instantiate() as GameObject : null;
            return instance != null;
        }
    }
}
