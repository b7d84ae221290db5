// Stand-in for the CI.HttpClient library (not its code): Post hands the request on to .NET's
// System.Net.Http and gives the reply to its callback on the main thread, in the frame loop of the engine
// stand-in, as the library does through its dispatcher.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

namespace CI.HttpClient
{
    public enum HttpCompletionOption { AllResponseContent }

    public class StringContent
    {
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>();
        internal readonly System.Net.Http.StringContent content;

        public StringContent(string data, Encoding encoding, string mediaType)
        {
            content = new System.Net.Http.StringContent(data, encoding, mediaType);
        }
    }

    public class HttpResponseMessage<T>
    {
        public HttpStatusCode StatusCode { get; internal set; }
        public bool IsSuccessStatusCode { get { return (int)StatusCode >= 200 && (int)StatusCode < 300; } }
        public string ReasonPhrase { get; internal set; }
        public T Data { get; internal set; }
        public Exception Exception { get; internal set; }
    }

    public class HttpClient
    {
        static readonly ConcurrentQueue<Action> replies = new ConcurrentQueue<Action>();

        static HttpClient()
        {
            EngineLoop.FrameStarted += () => { Action a; while (replies.TryDequeue(out a)) a(); };
        }

        /// <summary>Milliseconds.</summary>
        public int Timeout = 100000;

        /// <summary>Used with ServicePointManager.ServerCertificateValidationCallback, which judges the server's certificate.</summary>
        public X509CertificateCollection Certificates;

        /// <summary>
        /// completionOption is ignored: the whole body is always read before the callback runs
        /// once, whereas the library also offers StreamResponseContent, which hands the body over
        /// in parts.
        /// </summary>
        public void Post(Uri uri, StringContent content, HttpCompletionOption completionOption, Action<HttpResponseMessage<byte[]>> responseCallback)
        {
            var handler = new System.Net.Http.HttpClientHandler();
            if (Certificates != null && ServicePointManager.ServerCertificateValidationCallback != null)
                handler.ServerCertificateCustomValidationCallback = (msg, cert, chain, errors) =>
                    ServicePointManager.ServerCertificateValidationCallback(msg, cert, chain, errors);
            var client = new System.Net.Http.HttpClient(handler) { Timeout = TimeSpan.FromMilliseconds(Timeout) };
            var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, uri) { Content = content.content };
            foreach (var h in content.Headers)
                if (!content.content.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Headers.TryAddWithoutValidation(h.Key, h.Value);
            Task.Run(async () =>
            {
                var resp = new HttpResponseMessage<byte[]>();
                try
                {
                    System.Net.Http.HttpResponseMessage r = await client.SendAsync(request);
                    resp.StatusCode = r.StatusCode;
                    resp.ReasonPhrase = r.ReasonPhrase;
                    resp.Data = await r.Content.ReadAsByteArrayAsync();
                }
                catch (Exception e)
                {
                    resp.Exception = e;
                }
                client.Dispose();
                if (responseCallback != null) replies.Enqueue(() => responseCallback(resp));
            });
        }
    }
}
