/*
 * Implements an HTTP download task on top of UnityWebRequest. OnStartGet or OnStartPost creates
 * and sends one request, and the status, progress and result properties then read that same
 * request. Audio downloads use a multimedia request whose audio type is picked from the URL, while
 * other GETs use a plain request. Text and AudioClip read the request directly, so a start method
 * must run before they are used. AssetBundle and Texture are built from the received bytes on
 * first access and kept until Dispose.
 */
using SolleTo.Infrastructure.FileSystem;
using UnityEngine;
using UnityEngine.Networking;

namespace SolleTo.Infrastructure.Http
{
    public class WebRequestHttpDownloadTask : HttpDownloadTask
    {
        private UnityWebRequest www_;

        private AssetBundle cachedAssetBundle_;

        private Texture2D cachedTexture2D_;

        public WebRequestHttpDownloadTask(string url) : base(url)
        {
        }

        protected override void OnStartGet()
        {
            // The audio type defaults to WAV. Contains matches anywhere in the URL, so
            // "clip.mp3?v=2" selects MPEG, and ".mp3" is tested before ".ogg".
            if (FileType == FileType.Audio)
            {
                AudioType audioType = AudioType.WAV;

                if (Url.Contains(".mp3"))
                {
                    audioType = AudioType.MPEG;
                }
                else if (Url.Contains(".ogg"))
                {
                    audioType = AudioType.OGGVORBIS;
                }
                
                www_ = UnityWebRequestMultimedia.GetAudioClip(Url, audioType);
            }
            else
            {
                www_ = UnityWebRequest.Get(Url);
            }
            // The request runs asynchronously, and callers poll Completed and Progress to follow
            // it.
            www_.SendWebRequest();
        }

        protected override void OnStartPost()
        {
            // Put attaches PostData as the raw upload body, and the verb is then switched to POST
            // while that body is kept.
            www_ = UnityWebRequest.Put(Url, PostData);
            www_.method = UnityWebRequest.kHttpVerbPOST;
            www_.SendWebRequest();
        }

        public override void Dispose()
        {
            if (www_ != null)
            {
                www_.Dispose();
            }
    
            // These lines only drop the cached references and never call Unload, so the next
            // access builds a fresh asset.
            cachedAssetBundle_ = null;
            cachedTexture2D_ = null;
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
            get { return www_ == null ? null : www_.downloadHandler.data; }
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
                    return www_.downloadProgress;
                }
                // Upload counts for 20% and download for 80%; for example, an upload of 1.0 and a
                // download of 0.5 give 0.2 + 0.4 = 0.6.
                return www_.uploadProgress * 0.2f + www_.downloadProgress * 0.8f;
            }
        }

        public override string Text
        {
            get { return www_.downloadHandler.text; }
        }

        public override AssetBundle AssetBundle
        {
            get
            {
                // Without this cache, every read would call LoadFromMemory on the same bytes
                // again.
                if (cachedAssetBundle_ == null)
                {
                    cachedAssetBundle_ = AssetBundle.LoadFromMemory(ReceivedData);
                }
                return cachedAssetBundle_;
            }
        }

        public override Texture2D Texture
        {
            get
            {
                if (cachedTexture2D_ == null)
                {
                    // A 2x2 size is only a starting point, because LoadImage resizes the texture
                    // to the decoded image.
                    cachedTexture2D_ = new Texture2D(2, 2);
                    cachedTexture2D_.LoadImage(ReceivedData);
                }
                return cachedTexture2D_;
            }
        }

        public override AudioClip AudioClip
        {
            get
            {
                // Only audio downloads are created with an audio clip handler, so GetContent is
                // reached only for them.
                if (FileType != FileType.Audio)
                {
                    throw new System.InvalidOperationException("Audio clip not supported");
                }
                return DownloadHandlerAudioClip.GetContent(www_);
            }
        }
    }
}
