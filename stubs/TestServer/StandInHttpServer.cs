// Stand-in for the game's HTTP server (what HttpManager.HTTP_HOST_IP points at): a small HttpListener
// on 127.0.0.1, on a port chosen at run time, that answers a post of a JSON object with the posted
// fields as JSON. The example program and the tests start it; nothing else runs it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace TestServer
{
    public sealed class StandInHttpServer : IDisposable
    {
        private readonly HttpListener mListener = new HttpListener();

        /// <summary>"http://127.0.0.1:PORT", the value for HTTP_HOST_IP.</summary>
        public string Address { get; }

        public StandInHttpServer()
        {
            Address = "http://127.0.0.1:" + FreePort();
            mListener.Prefixes.Add(Address + "/");
            mListener.Start();
            Task.Run(Serve);
        }

        /// <summary>A port on 127.0.0.1 that nothing listens on (at the time of the call).</summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task Serve()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await mListener.GetContextAsync();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                Answer(context);
            }
        }

        /// <summary>Echoes each field of the posted JSON object; anything else is a 400.</summary>
        private static void Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            var answer = new MemoryStream();
            try
            {
                using (JsonDocument posted = JsonDocument.Parse(body))
                using (var writer = new Utf8JsonWriter(answer))
                {
                    writer.WriteStartObject();
                    foreach (JsonProperty field in posted.RootElement.EnumerateObject())
                        field.WriteTo(writer);
                    writer.WriteEndObject();
                }
                context.Response.ContentType = "application/json";
            }
            catch (Exception e) when (e is JsonException || e is InvalidOperationException)
            {
                context.Response.StatusCode = 400;
                answer = new MemoryStream(Encoding.UTF8.GetBytes("not a JSON object"));
            }
            byte[] bytes = answer.ToArray();
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            mListener.Stop();
            mListener.Close();
        }
    }
}
