// Stand-in for Unity's UnityEngine.WWW, WWWForm and Caching: real HTTP (StandInHttp) run asynchronously; coroutines poll isDone. The download cache is not kept: LoadFromCacheOrDownload downloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly string m_url;
        readonly HttpCall m_call;
        volatile HttpResult m_result;
        AssetBundle m_bundle;

        public WWW(string url) : this(url, "GET", null, null) { }

        public WWW(string url, WWWForm form) : this(url, "POST", form.data, form.headers) { }

        public WWW(string url, byte[] postData) : this(url, "POST", postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData == null ? "GET" : "POST", postData, headers) { }

        WWW(string url, string method, byte[] body, Dictionary<string, string> headers)
        {
            m_url = url;
            m_call = new HttpCall { method = method, url = url, body = body };
            if (body != null) m_call.contentType = "application/x-www-form-urlencoded";
            if (headers != null) m_call.headers.AddRange(headers);
            Task<HttpResult> t = StandInHttp.Start(m_call);
            t.ContinueWith(r => m_result = r.Result, TaskContinuationOptions.ExecuteSynchronously);
        }

        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }

        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) { return new WWW(url); }

        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc) { return new WWW(url); }

        public override bool keepWaiting { get { return !isDone; } }

        public bool isDone { get { return m_result != null; } }

        public string url { get { return m_url; } }

        public float progress { get { return isDone ? 1f : m_call.downloadProgress; } }

        public float uploadProgress { get { return isDone ? 1f : m_call.uploadProgress; } }

        public int bytesDownloaded { get { return (int)m_call.downloadedBytes; } }

        public string error
        {
            get
            {
                HttpResult r = m_result;
                if (r == null) return null;
                if (r.networkError != null) return r.networkError;
                return r.code >= 400 ? r.code + " " + r.reason : null;
            }
        }

        public byte[] bytes { get { HttpResult r = m_result; return r == null ? new byte[0] : r.body; } }

        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        public Dictionary<string, string> responseHeaders
        {
            get
            {
                Dictionary<string, string> h = new Dictionary<string, string>();
                HttpResult r = m_result;
                if (r == null || r.networkError != null) return h;
                h["STATUS"] = "HTTP/" + r.version + " " + r.code + " " + r.reason;
                foreach (KeyValuePair<string, string> kv in r.headers) h[kv.Key.ToUpperInvariant()] = kv.Value;
                return h;
            }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_bundle == null && isDone && error == null)
                    m_bundle = AssetBundle.FromBytes(Path.GetFileNameWithoutExtension(new Uri(m_url).AbsolutePath), bytes);
                return m_bundle;
            }
        }

        public void Dispose()
        {
            if (!isDone) m_call.cancel.Cancel();
        }

        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }

        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            if (s.Length == 0) return "";
            StringBuilder sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if (c == ' ') sb.Append('+');
                else if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*') sb.Append(c);
                else sb.Append('%').Append(((int)b).ToString("x2"));
            }
            return sb.ToString();
        }

        public static string UnEscapeURL(string s) { return UnEscapeURL(s, Encoding.UTF8); }

        public static string UnEscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }
    }

    public class WWWForm
    {
        readonly List<byte[]> m_fields = new List<byte[]>();
        readonly List<string> m_names = new List<string>();
        readonly List<string> m_fileNames = new List<string>();
        readonly List<string> m_types = new List<string>();
        readonly string m_boundary = "----StandInBoundary" + Guid.NewGuid().ToString("N");
        bool m_multipart;

        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }

        public void AddField(string fieldName, string value, Encoding e)
        {
            m_names.Add(fieldName); m_fileNames.Add(null); m_types.Add("text/plain; charset=\"utf-8\""); m_fields.Add(e.GetBytes(value ?? ""));
        }

        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, null, null); }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, null); }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            m_multipart = true;
            m_names.Add(fieldName); m_fileNames.Add(fileName ?? fieldName + ".dat"); m_types.Add(mimeType ?? "application/octet-stream"); m_fields.Add(contents ?? new byte[0]);
        }

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> h = new Dictionary<string, string>();
                h["Content-Type"] = m_multipart ? "multipart/form-data; boundary=\"" + m_boundary + "\"" : "application/x-www-form-urlencoded";
                return h;
            }
        }

        public byte[] data
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                if (!m_multipart)
                {
                    for (int i = 0; i < m_fields.Count; i++)
                    {
                        string part = (i > 0 ? "&" : "") + WWW.EscapeURL(m_names[i]) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(m_fields[i]));
                        byte[] b = Encoding.UTF8.GetBytes(part);
                        ms.Write(b, 0, b.Length);
                    }
                    return ms.ToArray();
                }
                for (int i = 0; i < m_fields.Count; i++)
                {
                    string head = "--" + m_boundary + "\r\nContent-Type: " + m_types[i] + "\r\nContent-disposition: form-data; name=\"" + m_names[i] + "\""
                        + (m_fileNames[i] != null ? "; filename=\"" + m_fileNames[i] + "\"" : "") + "\r\n\r\n";
                    byte[] hb = Encoding.UTF8.GetBytes(head);
                    ms.Write(hb, 0, hb.Length);
                    ms.Write(m_fields[i], 0, m_fields[i].Length);
                    ms.Write(new byte[] { 13, 10 }, 0, 2);
                }
                byte[] end = Encoding.UTF8.GetBytes("--" + m_boundary + "--\r\n");
                ms.Write(end, 0, end.Length);
                return ms.ToArray();
            }
        }
    }

    public static class Caching
    {
        public static bool ready { get { return true; } }

        /// <summary>
        /// Returns true without deleting anything, while Unity's CleanCache clears its store of
        /// cached downloads.
        /// </summary>
        public static bool CleanCache() { return true; }
    }
}
