// Stand-in for the Player.IO game service's web API (the "api" host the client's ProxyChannel posts to):
// a plain HTTP server on 127.0.0.1 that reads each request with the client library's own message classes.
// One file per service area adds its methods with [ApiMethod(id)]; the starting data comes from Seed.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using PlayerIOClient.Internal;
using PlayerIOClient.Internal.MPB;

namespace PlayerIOServiceStandIn
{
    /// <summary>Marks a method of GameService as the handler of one API method id.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ApiMethodAttribute : Attribute
    {
        public readonly int Id;
        public ApiMethodAttribute(int id) { Id = id; }
    }

    /// <summary>An error answer: the client turns it into a PlayerIOError (or, for registration, a PlayerIORegistrationError).</summary>
    public class ApiError : Exception
    {
        public readonly int Code;
        public readonly string UsernameError, PasswordError, EmailError, CaptchaError;
        public readonly bool Registration;

        public ApiError(int code, string message) : base(message) { Code = code; }

        public ApiError(int code, string message, string usernameError, string passwordError, string emailError, string captchaError) : base(message)
        {
            Code = code; Registration = true;
            UsernameError = usernameError; PasswordError = passwordError; EmailError = emailError; CaptchaError = captchaError;
        }
    }

    /// <summary>The user a token was handed to.</summary>
    public class Session
    {
        public string Token, GameId, UserId;
    }

    public partial class GameService : IDisposable
    {
        // Player.IO's error codes for the answers the stand-in gives
        public const int GeneralError = 1, AccessDenied = 3, UnknownGame = 10, UnknownConnection = 11, InvalidAuth = 12,
            UnknownUser = 22, InvalidPassword = 23, InvalidRegistrationData = 24, InvalidBigDBKey = 25,
            BigDBObjectDoesNotExist = 27, UnknownTable = 28, UnknownIndex = 29, KeyAlreadyUsed = 32, StaleVersion = 33;

        // the host the client's URL literal names; requests to it are sent here once Redirect() is called
        public const string ApiHost = "http://api.gameservice.example/";

        private static GameService current;
        private static bool prefixRegistered;

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<int, MethodInfo> methods = new Dictionary<int, MethodInfo>();
        private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        private readonly object sync = new object();

        /// <summary>Base address, e.g. http://127.0.0.1:54321</summary>
        public string BaseUrl { get; private set; }

        /// <summary>Starts the service on a free loopback port with the data of the given seed file (default: Seed.json next to this assembly).</summary>
        public static GameService Start(string seedFile = null)
        {
            return new GameService(seedFile ?? Path.Combine(AppContext.BaseDirectory, "Seed.json"));
        }

        private GameService(string seedFile)
        {
            foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                ApiMethodAttribute a = m.GetCustomAttribute<ApiMethodAttribute>();
                if (a != null) methods[a.Id] = m;
            }
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port;
            LoadSeed(File.ReadAllText(seedFile).Replace("$BASE$", BaseUrl));
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            new Thread(serve) { IsBackground = true, Name = "PlayerIO service stand-in" }.Start();
        }

        /// <summary>Points the client's API host (and WWW requests to it) at this service; with the service stopped they fail to connect.</summary>
        public void Redirect()
        {
            current = this;
            if (!prefixRegistered)
                prefixRegistered = WebRequest.RegisterPrefix(ApiHost, new Redirector());
        }

        private class Redirector : IWebRequestCreate
        {
            public WebRequest Create(Uri uri)
            {
                string target = current != null ? current.BaseUrl : "http://127.0.0.1:1";
                return WebRequest.CreateHttp(target + uri.PathAndQuery);
            }
        }

        public void Stop()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
            if (roomServer != null) roomServer.Stop();
        }

        public void Dispose() { Stop(); }

        private void serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                // a caller or a stopped stand-in may leave an answer half written: that request is dropped
                ThreadPool.QueueUserWorkItem(delegate { try { handle(ctx); } catch (Exception) { } });
            }
        }

        private void handle(HttpListenerContext ctx)
        {
            try
            {
                string path = ctx.Request.Url.AbsolutePath;
                byte[] answer;
                if (path.StartsWith("/api/"))
                {
                    answer = call(int.Parse(path.Substring(5)), readAll(ctx.Request.InputStream), ctx.Request.Headers["playertoken"]);
                    ctx.Response.ContentType = "application/octet-stream";
                }
                else if (path.StartsWith("/images/") && path.EndsWith(".png"))
                {
                    answer = PlaceholderPng;
                    ctx.Response.ContentType = "image/png";
                }
                else
                {
                    ctx.Response.StatusCode = 404;
                    answer = new byte[0];
                }
                ctx.Response.ContentLength64 = answer.Length;
                ctx.Response.OutputStream.Write(answer, 0, answer.Length);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("PlayerIO service stand-in: " + e);
                ctx.Response.StatusCode = 500;
            }
            ctx.Response.Close();
        }

        private static byte[] readAll(Stream s)
        {
            var ms = new MemoryStream();
            s.CopyTo(ms);
            return ms.ToArray();
        }

        // Answer framing: a byte saying whether a new token follows (none here), then 1 + output message, or 0 + error message
        private byte[] call(int methodId, byte[] body, string token)
        {
            var reply = new MemoryStream();
            reply.WriteByte(0);
            try
            {
                MethodInfo m;
                if (!methods.TryGetValue(methodId, out m))
                    throw new ApiError(0, "The method " + methodId + " is not supported by the stand-in");
                ParameterInfo[] ps = m.GetParameters();
                object[] args = new object[ps.Length];
                // the client sends a single zero byte for an empty message
                Stream input = new MemoryStream(body.Length == 1 && body[0] == 0 ? new byte[0] : body);
                args[0] = typeof(Serializer).GetMethod("Deserialize").MakeGenericMethod(ps[0].ParameterType).Invoke(null, new object[] { input });
                if (ps.Length > 1)
                {
                    Session session = null;
                    lock (sync) { if (token != null) sessions.TryGetValue(token, out session); }
                    if (session == null) throw new ApiError(AccessDenied, "Missing or unknown player token");
                    args[1] = session;
                }
                object output;
                try
                {
                    lock (sync) output = m.Invoke(this, args);
                }
                catch (TargetInvocationException e) { throw e.InnerException; }
                reply.WriteByte(1);
                byte[] bytes = Serializer.Serialize((IMessage)output);
                reply.Write(bytes, 0, bytes.Length);
            }
            catch (ApiError e)
            {
                reply.WriteByte(0);
                byte[] bytes = Serializer.Serialize(ErrorMessage(e));
                reply.Write(bytes, 0, bytes.Length);
            }
            return reply.ToArray();
        }

        /// <summary>Hands out a token for the user of a game.</summary>
        protected Session NewSession(string gameId, string userId)
        {
            var s = new Session { Token = Guid.NewGuid().ToString("N"), GameId = gameId, UserId = userId };
            sessions[s.Token] = s;
            return s;
        }

        protected int SessionCount(string gameId)
        {
            int n = 0;
            foreach (Session s in sessions.Values) if (s.GameId == gameId) n++;
            return n;
        }

        // a 1x1 grey PNG: the news images and captchas the seed points at
        public static readonly byte[] PlaceholderPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNgAAAAAgABSK+kcQAAAABJRU5ErkJggg==");
    }
}
