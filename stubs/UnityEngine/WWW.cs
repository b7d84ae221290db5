// Engine stand-in (not Unity's code): WWW, a GET or (with post data) POST request handed on to .NET's
// System.Net.Http. It runs in the background and is seen as done by the frame loop: a coroutine that
// yields it resumes in the first frame after the reply has come.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient http = new HttpClient();

        readonly Task<HttpResponseMessage> request;
        byte[] data;
        string err;
        bool done;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            var msg = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null) msg.Content = new ByteArrayContent(postData);
            if (headers != null)
                foreach (var h in headers)
                    if (!msg.Headers.TryAddWithoutValidation(h.Key, h.Value) && msg.Content != null)
                        msg.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
            request = http.SendAsync(msg);
        }

        public string url { get; private set; }

        /// <summary>Becomes true in the frame loop once the reply (or the failure) is in.</summary>
        public bool isDone
        {
            get
            {
                if (!done && request.IsCompleted)
                {
                    if (request.Status != TaskStatus.RanToCompletion)
                        err = request.Exception != null ? request.Exception.GetBaseException().Message : "Request timeout";
                    else
                    {
                        HttpResponseMessage resp = request.Result;
                        data = resp.Content.ReadAsByteArrayAsync().Result;
                        if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                    done = true;
                }
                return done;
            }
        }

        public override bool keepWaiting { get { return !isDone; } }

        /// <summary>Null on success, else what went wrong.</summary>
        public string error { get { return isDone ? err : null; } }

        public byte[] bytes { get { return isDone && data != null ? data : new byte[0]; } }

        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

        /// <summary>A string made safe for a URL (UTF-8, a space as '+'), by .NET's WebUtility.</summary>
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }

        public void Dispose() { }
    }
}
