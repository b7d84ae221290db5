// Stand-ins for the servers the game talks to (not their code), on 127.0.0.1 at a free port, started by the
// test or the run that needs them:
// - GameServer, the game's HTTP server: POST or GET <Url><op>, answered in the shape of the op's response
//   class (/thirdaccount/bind: BindInfoResponse, nothing bound; /user/login: UserLoginResponse) from what
//   the request carries; an unknown op gets 404.
// - TimeServer, the server-time service: answers the current time as "yyyy-MM-dd HH:mm:ss".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

namespace Servers
{
    public abstract class LocalServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        protected readonly string root;

        protected LocalServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            root = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(root);
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        void OnRequest(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try { ctx = listener.EndGetContext(ar); listener.BeginGetContext(OnRequest, null); }
            catch (Exception) { return; }
            string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            int status = 200;
            byte[] reply = Encoding.UTF8.GetBytes(Answer(ctx.Request, body, ref status));
            ctx.Response.StatusCode = status;
            ctx.Response.OutputStream.Write(reply, 0, reply.Length);
            ctx.Response.Close();
        }

        protected abstract string Answer(HttpListenerRequest request, string body, ref int status);

        public void Dispose() { listener.Close(); }
    }

    public sealed class GameServer : LocalServer
    {
        /// <summary>What HttpUtils' server address points at; the api name is appended to it.</summary>
        public string Url { get { return root + "app"; } }

        protected override string Answer(HttpListenerRequest request, string body, ref int status)
        {
            var fields = new Dictionary<string, string>();
            foreach (string key in request.QueryString.AllKeys) fields[key] = request.QueryString[key];
            if (body.StartsWith("{"))
                foreach (JsonProperty p in JsonDocument.Parse(body).RootElement.EnumerateObject()) fields[p.Name] = p.Value.ToString();
            string v;
            switch (request.Url.AbsolutePath)
            {
                case "/app/thirdaccount/bind":
                    return JsonSerializer.Serialize(new { qq = 0, wx = 0, sinawb = 0, phone = 0, appid = fields.TryGetValue("appid", out v) ? v : "" });
                case "/app/user/login":
                    return JsonSerializer.Serialize(new
                    {
                        userId = fields.TryGetValue("userId", out v) ? v : Guid.NewGuid().ToString("N"),
                        appsct = Guid.NewGuid().ToString("N")
                    });
                default:
                    status = 404;
                    return "{\"message\":\"unknown op " + request.Url.AbsolutePath + "\"}";
            }
        }
    }

    public sealed class TimeServer : LocalServer
    {
        public string Url { get { return root + "cgi-bin/cgi_svrtime"; } }

        protected override string Answer(HttpListenerRequest request, string body, ref int status)
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
