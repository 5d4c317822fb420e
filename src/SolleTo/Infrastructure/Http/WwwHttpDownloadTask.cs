/*
 * Implements the same download task on the legacy WWW class. Calling OnStartGet or OnStartPost
 * chooses the WWW constructor, with or without a body, and starts the transfer. After that, each
 * property forwards to that WWW object, so a start method must run first. Assets come straight
 * from WWW, with no caching here.
 */
using UnityEngine;

namespace SolleTo.Infrastructure.Http
{
    public class WwwHttpDownloadTask : HttpDownloadTask
    {
        private WWW www_;

        public WwwHttpDownloadTask(string url) : base(url)
        {
        }

        public override void Dispose()
        {
            if (www_ != null)
            {
                www_.Dispose();
            }
        }

        public override bool Completed
        {
            get { return www_ != null && www_.isDone; }
        }

        public override bool HasError
        {
            get { return www_ != null && !string.IsNullOrEmpty(www_.error); }
        }

        public override string ErrorMessage
        {
            get { return www_ == null ? null : www_.error; }
        }

        public override byte[] ReceivedData
        {
            get { return www_ == null ? null : www_.bytes; }
        }

        public override float Progress
        {
            get
            {
                if (www_ == null)
                {
                    return 0f;
                }
                if (PostData == null)
                {
                    return www_.progress;
                }
                // Upload counts for 20% and download for 80%; for example, uploadProgress 0.5 and
                // progress 0 give 0.1.
                return www_.uploadProgress * 0.2f + www_.progress * 0.8f;
            }
        }

        public override string Text
        {
            get { return www_.text; }
        }

        public override AssetBundle AssetBundle
        {
            get { return www_.assetBundle; }
        }

        public override Texture2D Texture
        {
            get { return www_.texture; }
        }

        public override AudioClip AudioClip
        {
            get { return www_.GetAudioClip(); }
        }

        protected override void OnStartGet()
        {
            www_ = new WWW(Url);
        }

        protected override void OnStartPost()
        {
            // Passing PostData makes WWW send the request as a POST.
            www_ = new WWW(Url, PostData);
        }
    }
}
