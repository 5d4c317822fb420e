using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SolleTo.Infrastructure.FileSystem
{
    /// <summary>
    /// Loads files shipped under StreamingAssets, by their path there, and hands each holder to
    /// its handler once loaded, or null when the file is missing. A file loaded with noDelete stays
    /// cached, so a later load of the same path gets the same holder.
    /// </summary>
    public class FilesManager : SharedObject
    {
        private readonly Dictionary<string, FileHolder> cache_ = new Dictionary<string, FileHolder>();

        public bool Disposed { get; private set; }

        public FileHolder AddLoadBundleTask(string path, Action<FileHolder> postHandler)
        {
            return AddLoadTask(path, FileType.AssetBundle, postHandler);
        }

        public FileHolder AddLoadTask(string path, FileType fileType, Action<FileHolder> postHandler = null,
            bool noDelete = false)
        {
            FileHolder holder;
            if (cache_.TryGetValue(path, out holder))
            {
                postHandler.SafeInvoke(holder);
                return holder;
            }

            var args = new LoadFileArgs(path, fileType, Context);
            args.absoulteLocalFileName = Path.Combine(Application.streamingAssetsPath, path);
            args.isStreamingAssets = true;
            args.callback = postHandler;
            if (!File.Exists(args.absoulteLocalFileName))
            {
                Log.Error("File {0} not found", args.absoulteLocalFileName);
                postHandler.SafeInvoke(null);
                return null;
            }

            holder = new FileHolder(args);
            if (noDelete)
            {
                cache_[path] = holder;
            }

            // Both loads finish within Start; the text one is done on construction.
            LoadFileTask task;
            if (fileType == FileType.AssetBundle)
            {
                task = new LoadBundleSyncTask(holder);
            }
            else
            {
                holder.loadedText = File.ReadAllText(args.absoulteLocalFileName);
                task = new EditorLoadFileTask(holder);
            }
            if (!holder.Done)
            {
                task.Start();
            }

            holder.args.callback.SafeInvoke(holder);
            return holder;
        }

        public override void Dispose()
        {
            Disposed = true;
            foreach (FileHolder holder in cache_.Values)
            {
                holder.Dispose();
            }
            cache_.Clear();
        }
    }
}
