// Stand-in for UnityEngine.Networking's UnityWebRequest: a request to an http(s) or file:// URL sent in the background.
using System;
using System.Text;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";

        private readonly byte[] body_;
        private WebFetch fetch_;

        private UnityWebRequest(string url, string method, byte[] body)
        {
            this.url = url;
            this.method = method;
            body_ = body;
            downloadHandler = new DownloadHandler(this);
        }

        public enum Result
        {
            InProgress = 0,
            Success = 1,
            ConnectionError = 2,
            ProtocolError = 3
        }

        public string url { get; set; }

        public string method { get; set; }

        public DownloadHandler downloadHandler { get; }

        public bool isDone => fetch_ != null && fetch_.IsDone;

        /// <summary>Null while running or when the request succeeded.</summary>
        public string error => isDone ? fetch_.Error : null;

        public bool isNetworkError => isDone && fetch_.NetworkError;

        public bool isHttpError => isDone && !fetch_.NetworkError && fetch_.Error != null;

        public Result result => !isDone ? Result.InProgress : isNetworkError ? Result.ConnectionError : isHttpError ? Result.ProtocolError : Result.Success;

        public float downloadProgress => isDone ? 1f : 0f;

        public float uploadProgress => isDone ? 1f : 0f;

        internal byte[] Data => isDone ? fetch_.Data : null;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, null);

        public static UnityWebRequest Post(string uri, string postData) => new UnityWebRequest(uri, kHttpVerbPOST, Encoding.UTF8.GetBytes(postData ?? string.Empty));

        /// <summary>A PUT whose body is bodyData as given.</summary>
        public static UnityWebRequest Put(string uri, byte[] bodyData) => new UnityWebRequest(uri, kHttpVerbPUT, bodyData);

        /// <summary>
        /// Each call here starts a new WebFetch and replaces the one before it, while Unity throws
        /// when the same request is sent a second time.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            fetch_ = new WebFetch(url, method, body_);
            return new UnityWebRequestAsyncOperation(this);
        }

        /// <summary>
        /// Does nothing in this stub, while Unity's Dispose releases the request's native
        /// resources.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            webRequest = request;
        }

        public UnityWebRequest webRequest { get; }

        internal override bool IsDone() => webRequest.isDone;
    }

    public class DownloadHandler
    {
        private readonly UnityWebRequest request_;

        internal DownloadHandler(UnityWebRequest request)
        {
            request_ = request;
        }

        public byte[] data => request_.Data;

        public string text => request_.Data == null ? null : Encoding.UTF8.GetString(request_.Data);
    }

    public static class UnityWebRequestMultimedia
    {
        /// <summary>
        /// audioType is ignored and a plain GET is made, unlike Unity, which attaches an
        /// audio-decoding download handler for that type.
        /// </summary>
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType) => UnityWebRequest.Get(uri);
    }

    public static class DownloadHandlerAudioClip
    {
        /// <summary>A silent clip named after the request's URL.</summary>
        public static AudioClip GetContent(UnityWebRequest www) => new AudioClip { name = www.url };
    }
}
