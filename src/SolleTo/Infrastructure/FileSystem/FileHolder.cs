using System;
using SolleTo.Utils;
using UnityEngine;

namespace SolleTo.Infrastructure.FileSystem
{
    /// <summary>
    /// One file and what was loaded from it. LinksCounter counts the users that share it.
    /// </summary>
    public class FileHolder : IDisposable
    {
        public LoadFileArgs args;
        public LoadFileTask fileGetter;
        public AverageDurationAccount loadAccount;
        public AssetBundle loadedAssetBundle;
        public string loadedText;

        public FileHolder(LoadFileArgs args)
        {
            this.args = args;
        }

        /// <summary>
        /// Raised by the load task each time it reports the file loaded.
        /// </summary>
        public event Action Loaded;

        public int LinksCounter { get; set; }

        public bool Done
        {
            get { return fileGetter != null && fileGetter.State == LoadState.Loaded; }
        }

        /// <summary>
        /// Makes a copy of the bundle's main asset.
        /// </summary>
        public object Instantiate()
        {
            return UnityEngine.Object.Instantiate(loadedAssetBundle.mainAsset);
        }

        /// <summary>
        /// Unloads the bundle with the objects made from it and drops the text.
        /// </summary>
        public void Dispose()
        {
            if (loadedAssetBundle != null)
            {
                loadedAssetBundle.Unload(true);
                loadedAssetBundle = null;
            }
            loadedText = null;
            Loaded = null;
        }

        internal void InvokeLoaded()
        {
            Loaded.SafeInvoke();
        }
    }
}
