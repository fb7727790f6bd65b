// Stand-in for the Unity engine (UnityEngine): not the engine; written from the calls the game makes.
// WWW: a download. http(s):// goes over HttpClient in the background (isDone turns true in a later
// frame); file:// reads the file at once; a file:// URL of a bundle folder gives its assetBundle.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        readonly string _url;
        Task<HttpResponseMessage> _request;
        Task<byte[]> _body;
        byte[] _bytes;
        string _error;
        bool _done;
        string _path;   // file:// target
        AssetBundle _bundle;
        Texture2D _texture;

        public WWW(string url)
        {
            _url = url;
            try
            {
                if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                    _request = _http.GetAsync(url);
                else if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                    ReadFile(url.Substring("file://".Length));
                else
                    Fail("unsupported URL");
            }
            catch (Exception e)
            {
                Fail(e.Message);
            }
        }

        void ReadFile(string path)
        {
            _path = path;
            if (Directory.Exists(path)) _bytes = new byte[0];
            else if (File.Exists(path)) _bytes = File.ReadAllBytes(path);
            else _error = "Couldn't open file " + path;
            _done = true;
        }

        void Fail(string message)
        {
            _error = message;
            _done = true;
        }

        void Poll()
        {
            if (_done) return;
            if (_body == null)
            {
                if (!_request.IsCompleted) return;
                if (_request.IsFaulted || _request.IsCanceled)
                {
                    Fail(_request.IsCanceled ? "Request timeout" : (_request.Exception.InnerException ?? _request.Exception).Message);
                    return;
                }
                HttpResponseMessage r = _request.Result;
                if (!r.IsSuccessStatusCode) _error = (int)r.StatusCode + " " + r.ReasonPhrase;
                _body = r.Content.ReadAsByteArrayAsync();
            }
            if (!_body.IsCompleted) return;
            if (_body.IsFaulted || _body.IsCanceled) Fail("Failed to receive data");
            else
            {
                _bytes = _body.Result;
                _done = true;
            }
        }

        public string url { get { return _url; } }
        public bool isDone { get { Poll(); return _done; } }
        /// <summary>
        /// Only 0 or 1 here, unlike Unity, which reports the fraction received so far.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public override bool keepWaiting { get { return !isDone; } }

        public string error
        {
            get { Poll(); return _error; }
        }

        public byte[] bytes { get { return isDone && _bytes != null ? _bytes : new byte[0]; } }

        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (_bundle == null && isDone && _path != null && Directory.Exists(_path)) _bundle = AssetBundle.LoadFromFile(_path);
                return _bundle;
            }
        }

        public Texture2D texture
        {
            get
            {
                // Built once and then cached, while Unity makes a new Texture2D on each read of
                // texture.
                if (_texture == null && isDone)
                {
                    _texture = new Texture2D(8, 8);
                    _texture.LoadImage(bytes);
                }
                return _texture;
            }
        }

        /// <summary>
        /// Does nothing, unlike Unity, where Dispose stops the download and frees its data.
        /// </summary>
        public void Dispose() { }

        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
        public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s); }
    }
}
