// Stand-in for UnityEngine's WWW and WWWForm: a request to an http(s) or file:// URL that runs in the background.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>Starts when constructed: GET, or POST when given a body; a coroutine can yield it until isDone.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private readonly WebFetch fetch_;

        public WWW(string url)
        {
            fetch_ = new WebFetch(url, "GET", null);
        }

        public WWW(string url, byte[] postData)
        {
            fetch_ = new WebFetch(url, postData == null ? "GET" : "POST", postData);
        }

        public override bool keepWaiting => !isDone;

        public bool isDone => fetch_.IsDone;

        /// <summary>
        /// Only 0 or 1 here, unlike Unity, which reports partial download progress.
        /// </summary>
        public float progress => isDone ? 1f : 0f;

        public float uploadProgress => isDone ? 1f : 0f;

        /// <summary>Null while running or when the request succeeded.</summary>
        public string error => fetch_.IsDone ? fetch_.Error : null;

        public byte[] bytes => fetch_.IsDone ? fetch_.Data : new byte[0];

        public string text => Encoding.UTF8.GetString(bytes);

        public AssetBundle assetBundle => AssetBundle.LoadFromMemory(bytes);

        public Texture2D texture
        {
            get
            {
                var result = new Texture2D(2, 2);
                result.LoadImage(bytes);
                return result;
            }
        }

        /// <summary>
        /// This stub gives a clip named after the URL with no audio data, unlike Unity, which
        /// builds the clip from the downloaded bytes.
        /// </summary>
        public AudioClip GetAudioClip() => new AudioClip { name = fetch_.Url };

        /// <summary>
        /// Empty in this stub, unlike Unity, where disposing aborts the running request.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class WWWForm
    {
    }

    /// <summary>One HTTP or file request running on the thread pool.</summary>
    internal sealed class WebFetch
    {
        private static readonly HttpClient client_ = new HttpClient();
        private readonly Task task_;

        internal WebFetch(string url, string method, byte[] body)
        {
            Url = url;
            task_ = Task.Run(() => Run(method, body));
        }

        internal string Url { get; }

        internal bool IsDone => task_.IsCompleted;

        internal byte[] Data { get; private set; } = new byte[0];

        internal string Error { get; private set; }

        internal long ResponseCode { get; private set; }

        internal bool NetworkError { get; private set; }

        private async Task Run(string method, byte[] body)
        {
            try
            {
                var uri = new Uri(Url);
                if (uri.IsFile)
                {
                    Data = File.ReadAllBytes(uri.LocalPath);
                    return;
                }
                using (var request = new HttpRequestMessage(new HttpMethod(method), uri))
                {
                    if (body != null)
                    {
                        request.Content = new ByteArrayContent(body);
                    }
                    using (HttpResponseMessage response = await client_.SendAsync(request))
                    {
                        ResponseCode = (long)response.StatusCode;
                        Data = await response.Content.ReadAsByteArrayAsync();
                        if (!response.IsSuccessStatusCode)
                        {
                            Error = "HTTP/1.1 " + ResponseCode + " " + response.ReasonPhrase;
                        }
                    }
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is IOException || e is UriFormatException || e is UnauthorizedAccessException)
            {
                NetworkError = true;
                Error = "Cannot connect to destination host";
            }
        }
    }
}
