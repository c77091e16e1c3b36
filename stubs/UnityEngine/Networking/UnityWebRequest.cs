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
        public string text => mData == null ? null : Encoding.UTF8.GetString(mData);
        public void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";

        private static readonly HttpClient sClient = new HttpClient();
        private readonly Dictionary<string, string> mHeaders = new Dictionary<string, string>();
        private Task mTask;

        public UnityWebRequest() { }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public string method { get; set; } = kHttpVerbGET;
        public int timeout { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public Result result { get; private set; } = Result.InProgress;

        public void SetRequestHeader(string name, string value) => mHeaders[name] = value;

        public string GetRequestHeader(string name) => mHeaders.TryGetValue(name, out string v) ? v : null;

        /// <summary>
        /// Nothing here stops a second call: each one starts a new HTTP request and replaces mTask,
        /// whereas Unity throws when a request is sent twice.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            mTask = Run();
            Engine.sPendingOps.Add((op, () => mTask.IsCompleted));
            return op;
        }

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
                // With timeout 0 the shared HttpClient's own limit, 100 seconds by default in
                // .NET, still applies and ends in "Request timeout"; Unity waits without a limit.
                if (timeout > 0) cts.CancelAfter(TimeSpan.FromSeconds(timeout));
                using HttpResponseMessage resp = await sClient.SendAsync(msg, cts.Token).ConfigureAwait(false);
                byte[] body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                responseCode = (long)resp.StatusCode;
                if (downloadHandler != null) { downloadHandler.mData = body; }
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
        }

        /// <summary>
        /// Empty in this stub; Unity's Dispose frees the request and, by default, its handlers.
        /// </summary>
        public void Dispose() { }
    }
}
