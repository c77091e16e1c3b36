// Stand-in for UnityEngine.Networking.UnityWebRequest: real HTTP through .NET's HttpClient. SendWebRequest
// starts the request and returns an AsyncOperation that completes on a later frame once the answer is in.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UploadHandler : IDisposable
    {
        internal byte[] mData;
        public byte[] data => mData;
        public string contentType { get; set; }
        public void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { mData = data; }
    }

    public class DownloadHandler : IDisposable
    {
        internal byte[] mData;
        public byte[] data => mData;
        public string text => mData == null ? null : Encoding.UTF8.GetString(mData);
        public bool isDone { get; internal set; }
        public void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture => new Texture2D(2, 2);
        public static Texture2D GetContent(UnityWebRequest www) => new Texture2D(2, 2);
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbDELETE = "DELETE";
        public const string kHttpVerbHEAD = "HEAD";

        private static readonly HttpClient sClient = new HttpClient();
        private readonly Dictionary<string, string> mHeaders = new Dictionary<string, string>();
        private Dictionary<string, string> mResponseHeaders = new Dictionary<string, string>();
        private Task mTask;

        public UnityWebRequest() { }

        public UnityWebRequest(string url) { this.url = url; }

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public Uri uri { get { return new Uri(url); } set { url = value.ToString(); } }
        public string method { get; set; } = kHttpVerbGET;
        public int timeout { get; set; }
        public bool chunkedTransfer { get; set; }
        public bool useHttpContinue { get; set; }
        public int redirectLimit { get; set; } = 32;
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public Result result { get; private set; } = Result.InProgress;
        public bool isDone { get; private set; }
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;
        public float downloadProgress => isDone ? 1f : 0f;
        public float uploadProgress => isDone ? 1f : 0f;
        public ulong downloadedBytes => (ulong)(downloadHandler?.data?.Length ?? 0);

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);

        public static UnityWebRequest Delete(string uri) => new UnityWebRequest(uri, kHttpVerbDELETE, new DownloadHandlerBuffer(), null);

        public static UnityWebRequest Head(string uri) => new UnityWebRequest(uri, kHttpVerbHEAD, new DownloadHandlerBuffer(), null);

        /// <summary>A form post: the text is sent url-encoded.</summary>
        public static UnityWebRequest Post(string uri, string postData)
        {
            var up = new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")) { contentType = "application/x-www-form-urlencoded" };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), up);
        }

        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            var sb = new StringBuilder();
            foreach (var p in formFields)
            {
                if (sb.Length > 0) sb.Append('&');
                sb.Append(Uri.EscapeDataString(p.Key)).Append('=').Append(Uri.EscapeDataString(p.Value ?? ""));
            }
            return Post(uri, sb.ToString());
        }

        public static UnityWebRequest Put(string uri, string bodyData)
            => new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(bodyData ?? "")));

        public static UnityWebRequest Put(string uri, byte[] bodyData)
            => new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData));

        public static string EscapeURL(string s) => Uri.EscapeDataString(s);

        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);

        public void SetRequestHeader(string name, string value) => mHeaders[name] = value;

        public string GetRequestHeader(string name) => mHeaders.TryGetValue(name, out string v) ? v : null;

        public string GetResponseHeader(string name) => mResponseHeaders.TryGetValue(name, out string v) ? v : null;

        public Dictionary<string, string> GetResponseHeaders() => mResponseHeaders;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            mTask = Run();
            Engine.sPendingOps.Add((op, () => mTask.IsCompleted));
            return op;
        }

        [Obsolete("Use SendWebRequest")]
        public UnityWebRequestAsyncOperation Send() => SendWebRequest();

        private async Task Run()
        {
            try
            {
                using var msg = new HttpRequestMessage(new HttpMethod(method), url);
                // Content headers (Content-Type) go on the body below.
                foreach (var h in mHeaders)
                    msg.Headers.TryAddWithoutValidation(h.Key, h.Value);
                if (uploadHandler != null)
                {
                    msg.Content = new ByteArrayContent(uploadHandler.data ?? new byte[0]);
                    string type = GetRequestHeader("Content-Type") ?? uploadHandler.contentType;
                    if (type != null) msg.Content.Headers.TryAddWithoutValidation("Content-Type", type);
                }
                using var cts = new System.Threading.CancellationTokenSource();
                if (timeout > 0) cts.CancelAfter(TimeSpan.FromSeconds(timeout));
                using HttpResponseMessage resp = await sClient.SendAsync(msg, cts.Token).ConfigureAwait(false);
                byte[] body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                var headers = new Dictionary<string, string>();
                foreach (var h in resp.Headers) headers[h.Key] = string.Join(",", h.Value);
                foreach (var h in resp.Content.Headers) headers[h.Key] = string.Join(",", h.Value);
                mResponseHeaders = headers;
                responseCode = (long)resp.StatusCode;
                if (downloadHandler != null) { downloadHandler.mData = body; downloadHandler.isDone = true; }
                if (responseCode >= 400)
                {
                    result = Result.ProtocolError;
                    error = "HTTP/1.1 " + responseCode + " " + resp.ReasonPhrase;
                }
                else result = Result.Success;
            }
            catch (Exception e)
            {
                result = Result.ConnectionError;
                error = e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
            }
            isDone = true;
        }

        public void Abort()
        {
            if (isDone) return;
            result = Result.ConnectionError;
            error = "Request aborted";
        }

        public void Dispose() { }
    }
}
