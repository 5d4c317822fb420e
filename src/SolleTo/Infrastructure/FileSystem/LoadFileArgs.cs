/*
 * Holds the options for one file load: where to read it from, how to cache it, and whom to call
 * back. The constructor sets defaults and marks the value as valid.
 */
using System;

using UnityEngine;

namespace SolleTo.Infrastructure.FileSystem
{
    public struct LoadFileArgs
    {
        public Action<FileHolder> callback;
        public string absoulteLocalFileName;
        public FileType fileType;
        public string fileUrl;
        public bool forceRemote;
        public WWWForm form;
        public Action parameterlessCallback;
        public ITaskQueue queue;
        public bool saveBytes;
        public bool silent;
        public bool isStreamingAssets;
        public bool useCache;
        public bool useDefaultHosting;
        public bool allowSyncBundleLoad;

        /// <summary>
        /// the url of the remote server
        /// </summary>
        public string remoteUrl;
        
        public int layer;


        /// <summary>
        /// A default(LoadFileArgs) leaves this false, so IsValid tells built arguments apart from
        /// an empty struct.
        /// </summary>
        private bool valid_;

        public LoadFileArgs(string fileUrl, FileType fileType, int layer)
        {
            // Remote URL and local name both start as fileUrl, and callers override them
            // afterwards.
            remoteUrl = fileUrl;
            absoulteLocalFileName = fileUrl;
            if (string.IsNullOrEmpty(fileUrl))
                throw new ArgumentNullException("fileUrl");
            this.layer = layer;
            this.fileUrl = fileUrl;
            this.fileType = fileType;
            
            parameterlessCallback = null;
            callback = null;
            forceRemote = false;
            saveBytes = false;
            silent = false;
            // Only caching and default hosting are on by default; every other flag starts false
            // and every reference starts null.
            useCache = true;
            useDefaultHosting = true;
            allowSyncBundleLoad = false;
            isStreamingAssets = false;
            // Assigned here because a struct constructor must set every field, including this one
            // declared further down.
            preferStreamingAssests = false;
            queue = null;
            form = null;
            valid_ = true;
        }

        public bool preferStreamingAssests;

        public bool IsValid()
        {
            return valid_;
        }
    }
}
