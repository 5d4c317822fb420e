using UnityEngine;

namespace NguiTools
{
    public static class NguiUtils
    {
        /// <summary>
        /// Sets when the anchors of every active widget and panel of the scene are refreshed.
        /// </summary>
        public static void ToggleAllAnchors(UIRect.AnchorUpdate anchorUpdate)
        {
            foreach (var rect in Object.FindObjectsOfType<UIRect>())
            {
                rect.updateAnchors = anchorUpdate;
            }
        }
    }
}
