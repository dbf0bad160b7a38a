// Stand-in for Unity's WWW and WWWForm: plain paths and file:// read from disk, http:// through .NET's web
// client, which goes through the http_proxy that the environment names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
        public void AddField(string name, int value) { AddField(name, value.ToString()); }
        internal byte[] data
        {
            get
            {
                StringBuilder s = new StringBuilder();
                foreach (KeyValuePair<string, string> f in fields)
                    s.Append(s.Length > 0 ? "&" : "").Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value ?? ""));
                return Encoding.UTF8.GetBytes(s.ToString());
            }
        }
    }

    public class WWW : YieldInstruction, IDisposable
    {
        volatile bool __done;
        byte[] __bytes = new byte[0];

        public string url { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return __done; } }
        /// <summary>
        /// Progress jumps from 0 to 1 in this stub, unlike Unity's, which reports values between
        /// them during the download.
        /// </summary>
        public float progress { get { return __done ? 1 : 0; } }
        public byte[] bytes { get { return __bytes; } }
        public string text { get { return Encoding.UTF8.GetString(__bytes); } }
        /// <summary>
        /// Gives a new blank 2x2 texture each time, whatever was downloaded, where Unity decodes
        /// the downloaded image.
        /// </summary>
        public Texture2D texture { get { return new Texture2D(2, 2) { name = Path.GetFileName(url) }; } }

        public WWW(string url) : this(url, (byte[])null) { }
        public WWW(string url, WWWForm form) : this(url, form.data) { }
        public WWW(string url, byte[] postData)
        {
            this.url = url;
            ThreadPool.QueueUserWorkItem(_ => fetch(postData));
        }

        void fetch(byte[] postData)
        {
            try
            {
                if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    using (WebClient client = new WebClient())
                    {
                        string proxy = Environment.GetEnvironmentVariable("http_proxy");
                        if (!string.IsNullOrEmpty(proxy)) client.Proxy = new WebProxy(proxy);
                        if (postData == null) __bytes = client.DownloadData(url);
                        else
                        {
                            client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                            __bytes = client.UploadData(url, postData);
                        }
                    }
                }
                else
                {
                    string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
                    __bytes = File.ReadAllBytes(path);
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            __done = true;
        }

        internal override bool __ready(EngineLoop.Phase phase, EngineLoop.Routine r) { return __done; }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? string.Empty); }

        public void Dispose() { }
    }
}
