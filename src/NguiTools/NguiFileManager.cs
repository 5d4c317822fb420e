using System;
using SolleTo.Infrastructure.FileSystem;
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
        /// The holder stands for the picture's file until UnloadSafe. The path's file extension, which
        /// the content's file names carry, is not part of a resource's path.
        /// </summary>
        public FileHolder SetUiTexture(UITexture uiTexture, string path, Action<UITexture> loaded = null, bool snap = false)
        {
            var texture = Resources.Load<Texture2D>(System.IO.Path.ChangeExtension(path, null));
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
            return new FileHolder(new LoadFileArgs(path, FileType.AssetBundle, Context)) { LinksCounter = 1 };
        }

        /// <summary>
        /// The world map's form: the picture is put on the widget only while the allower still
        /// allows it (the element may have been recycled meanwhile); the other flags change nothing here.
        /// </summary>
        public FileHolder SetUiTexture(UITexture uiTexture, string path, Action<UITexture> loaded, bool snap, float alpha,
            bool fade, TextureAssignAllower allower, bool keep, bool force)
        {
            if (allower != null && !allower.allowAssign)
            {
                return new FileHolder(new LoadFileArgs(path, FileType.AssetBundle, Context));
            }
            return SetUiTexture(uiTexture, path, loaded, snap);
        }

        /// <summary>
        /// Lets go of a holder from SetUiTexture; null or a holder let go before is ignored.
        /// </summary>
        public void UnloadSafe(FileHolder holder)
        {
            if (holder != null && holder.LinksCounter > 0)
            {
                holder.LinksCounter--;
            }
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
