using System;
using UnityEngine;

namespace NguiTools
{
    /// <summary>
    /// Puts pictures loaded by path (from Resources) on NGUI widgets.
    /// </summary>
    public class NguiFileManager : SharedObject
    {
        /// <summary>
        /// A missing picture leaves the texture as it was; loaded is called with the widget either way.
        /// </summary>
        public void SetUiTexture(UITexture uiTexture, string path, Action<UITexture> loaded = null, bool snap = false)
        {
            var texture = Resources.Load<Texture2D>(path);
            if (texture != null)
            {
                uiTexture.mainTexture = texture;
                if (snap)
                {
                    uiTexture.MakePixelPerfect();
                }
            }
            else
            {
                Log.Error("Texture {0} not found", path);
            }
            loaded.SafeInvoke(uiTexture);
        }

        /// <summary>
        /// UI2DSprite draws a Unity sprite, which the stand-in engine has not: only a missing path is logged.
        /// </summary>
        public void SetUI2DSprite(UI2DSprite sprite, string path)
        {
            if (Resources.Load<Texture2D>(path) == null)
            {
                Log.Error("Sprite {0} not found", path);
            }
        }
    }
}
