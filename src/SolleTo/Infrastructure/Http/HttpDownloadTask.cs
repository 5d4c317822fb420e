using System;
using SolleTo.Infrastructure.FileSystem;
using UnityEngine;

namespace SolleTo.Infrastructure.Http
{
    /// <summary>
    /// One HTTP request over an engine transport: Start sends a GET, or a POST of postData; the
    /// subclass reports progress and the received content.
    /// </summary>
    public abstract class HttpDownloadTask : IDisposable
    {
        protected HttpDownloadTask(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }

        public byte[] PostData { get; private set; }

        /// <summary>
        /// Decides how the content is decoded, for example as an audio clip.
        /// </summary>
        public FileType FileType { get; set; }

        public abstract bool Completed { get; }
        public abstract bool HasError { get; }
        public abstract string ErrorMessage { get; }
        public abstract byte[] ReceivedData { get; }
        public abstract float Progress { get; }
        public abstract string Text { get; }
        public abstract AssetBundle AssetBundle { get; }
        public abstract Texture2D Texture { get; }
        public abstract AudioClip AudioClip { get; }

        public void Start(byte[] postData = null)
        {
            PostData = postData;
            if (postData == null)
            {
                OnStartGet();
            }
            else
            {
                OnStartPost();
            }
        }

        public abstract void Dispose();

        protected abstract void OnStartGet();
        protected abstract void OnStartPost();
    }
}
