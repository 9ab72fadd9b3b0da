// Stand-in for Unity's engine (UnityEngine.dll): WWW, real HTTP through System.Net.WebRequest on a worker
// thread (so a URL prefix registered with WebRequest.RegisterPrefix reaches it too).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly List<WWW> pending = new List<WWW>();

        readonly Task work;
        volatile bool done;
        byte[] data = new byte[0];
        string failure;
        double waited;
        Texture2D image;

        public WWW(string url) : this(url, null, (IDictionary)null) { }

        public WWW(string url, byte[] postData) : this(url, postData, (IDictionary)null) { }

        public WWW(string url, byte[] postData, Hashtable headers) : this(url, postData, (IDictionary)headers) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, (IDictionary)headers) { }

        WWW(string url, byte[] postData, IDictionary headers)
        {
            this.url = url;
            responseHeaders = new Dictionary<string, string>();
            lock (pending) pending.Add(this);
            work = Task.Run(() => Fetch(postData, headers));
        }

        public string url { get; private set; }

        public bool isDone { get { return done; } }

        public float progress { get { return done ? 1f : 0f; } }

        public float uploadProgress { get { return done ? 1f : 0f; } }

        public string error { get { return done ? failure : null; } }

        public byte[] bytes { get { return done ? data : new byte[0]; } }

        public string text { get { return done ? Encoding.UTF8.GetString(data) : ""; } }

        public Dictionary<string, string> responseHeaders { get; private set; }

        // A blank texture of the downloaded image's size (8x8 when the data is no PNG/JPEG, as Unity's "?" image).
        public Texture2D texture
        {
            get
            {
                if (image == null)
                {
                    image = new Texture2D(8, 8);
                    if (done) image.LoadImage(data);
                }
                return image;
            }
        }

        public void Dispose() { }

        void Fetch(byte[] postData, IDictionary headers)
        {
            try
            {
                WebRequest request = WebRequest.Create(url);
                if (headers != null)
                    foreach (DictionaryEntry h in headers) SetHeader(request, h.Key.ToString(), h.Value == null ? "" : h.Value.ToString());
                if (postData != null)
                {
                    request.Method = "POST";
                    if (string.IsNullOrEmpty(request.ContentType)) request.ContentType = "application/x-www-form-urlencoded";
                    request.ContentLength = postData.Length;
                    using (Stream s = request.GetRequestStream()) s.Write(postData, 0, postData.Length);
                }
                using (WebResponse response = request.GetResponse())
                    Read(response);
            }
            catch (WebException e)
            {
                if (e.Response is HttpWebResponse http)
                {
                    failure = (int)http.StatusCode + " " + http.StatusDescription;
                    using (http) Read(http);
                }
                else failure = e.Message;
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
            finally
            {
                done = true;
                lock (pending) pending.Remove(this);
            }
        }

        void Read(WebResponse response)
        {
            foreach (string key in response.Headers.AllKeys) responseHeaders[key.ToUpperInvariant()] = response.Headers[key];
            using (Stream s = response.GetResponseStream())
            using (var mem = new MemoryStream())
            {
                s.CopyTo(mem);
                data = mem.ToArray();
            }
        }

        static void SetHeader(WebRequest request, string key, string value)
        {
            var http = request as HttpWebRequest;
            switch (key.ToLowerInvariant())
            {
                case "content-type": request.ContentType = value; break;
                case "content-length": break;
                case "user-agent": if (http != null) http.UserAgent = value; else request.Headers[key] = value; break;
                case "accept": if (http != null) http.Accept = value; else request.Headers[key] = value; break;
                default: request.Headers[key] = value; break;
            }
        }

        // Called by the engine before each frame: gives running requests a moment to finish
        // (each request gets at most a few seconds of waiting in all, so a dead host doesn't stall the frames).
        internal static void WaitForPending(TimeSpan timeout)
        {
            WWW[] running;
            lock (pending) running = pending.Where(w => w.waited < 3000).ToArray();
            if (running.Length == 0) return;
            var watch = System.Diagnostics.Stopwatch.StartNew();
            Task.WaitAll(running.Select(w => w.work).ToArray(), timeout);
            foreach (WWW w in running) w.waited += watch.Elapsed.TotalMilliseconds;
        }
    }
}
