/*
 * Builds a UI3DView from a file holder, trying the render-hierarchy instantiation first and
 * falling back to the holder's own Instantiate.
 */
using UnityEngine;

using Log = SolleTo.Infrastructure.Log;

namespace UI3DModule
{
    public class UI3DManager
    {
        public static UI3DView InstantiateView(SolleTo.Infrastructure.FileSystem.FileHolder fileHolder, float scale = 1)
        {
            GameObject instance;
            if (!CraftyBundles.RenderHierarchyUtils.TryInstansiate(fileHolder, out instance))
            {
                instance = (GameObject)fileHolder.Instantiate();
            }
            // If both routes give null, the file URL is logged and null is returned to the caller
            // instead of a view.
            if(instance == null)
            {
                Log.Error("Unable to instantiate {0}",fileHolder.args.fileUrl);
                return null;
            }
            return new UI3DView(instance, scale);
        }
    }
}
