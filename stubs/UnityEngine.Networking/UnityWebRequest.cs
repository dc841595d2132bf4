// Stand-in for Unity's UnityEngine.Networking.UnityWebRequest and UnityWebRequestAsyncOperation: real HTTP (HttpClient) on a worker thread; download handlers are fed as data arrives; isDone polled by coroutines.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress,
            Success,
            ConnectionError,
            ProtocolError,
            DataProcessingError
        }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbCREATE = "CREATE";
        public const string kHttpVerbDELETE = "DELETE";

        readonly List<KeyValuePair<string, string>> m_requestHeaders = new List<KeyValuePair<string, string>>();
        HttpCall m_call;
        volatile HttpResult m_result;
        volatile bool m_done;
        UnityWebRequestAsyncOperation m_op;

        public UnityWebRequest() { method = kHttpVerbGET; }

        public UnityWebRequest(string url) : this() { this.url = url; }

        public UnityWebRequest(Uri uri) : this(uri.AbsoluteUri) { }

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }

        public static UnityWebRequest Head(string uri) { return new UnityWebRequest(uri, kHttpVerbHEAD); }

        public static UnityWebRequest Delete(string uri) { return new UnityWebRequest(uri, kHttpVerbDELETE); }

        public static UnityWebRequest Put(string uri, byte[] bodyData)
        {
            return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData) { contentType = "application/octet-stream" });
        }

        public static UnityWebRequest Put(string uri, string bodyData) { return Put(uri, Encoding.UTF8.GetBytes(bodyData ?? "")); }

        public static UnityWebRequest Post(string uri, string postData)
        {
            byte[] body = string.IsNullOrEmpty(postData) ? null : Encoding.UTF8.GetBytes(postData);
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(body) { contentType = "application/x-www-form-urlencoded" });
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            UnityWebRequest r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData.data));
            foreach (KeyValuePair<string, string> h in formData.headers) r.SetRequestHeader(h.Key, h.Value);
            return r;
        }

        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            WWWForm f = new WWWForm();
            foreach (KeyValuePair<string, string> kv in formFields) f.AddField(kv.Key, kv.Value);
            return Post(uri, f);
        }

        public string url { get; set; }

        public Uri uri { get { return new Uri(url); } set { url = value.AbsoluteUri; } }

        public string method { get; set; }

        public int timeout { get; set; }

        /// <summary>
        /// Stored only in this stub: SendWebRequest never passes redirectLimit, chunkedTransfer or
        /// useHttpContinue on to the HTTP call, while Unity applies them to the request.
        /// </summary>
        public int redirectLimit { get; set; } = 32;

        public bool chunkedTransfer { get; set; }

        public bool useHttpContinue { get; set; } = true;

        public bool disposeDownloadHandlerOnDispose { get; set; } = true;

        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public bool disposeCertificateHandlerOnDispose { get; set; } = true;

        public DownloadHandler downloadHandler { get; set; }

        public UploadHandler uploadHandler { get; set; }

        public CertificateHandler certificateHandler { get; set; }

        public bool isDone { get { return m_done; } }

        public bool isModifiable { get { return m_call == null; } }

        public Result result
        {
            get
            {
                HttpResult r = m_result;
                if (!m_done || r == null) return Result.InProgress;
                if (r.networkError != null) return Result.ConnectionError;
                return r.code >= 400 ? Result.ProtocolError : Result.Success;
            }
        }

        public bool isNetworkError { get { return result == Result.ConnectionError; } }

        public bool isHttpError { get { return result == Result.ProtocolError; } }

        [Obsolete("UnityWebRequest.isError has been renamed to isNetworkError for clarity.")]
        public bool isError { get { return isNetworkError; } }

        public string error
        {
            get
            {
                HttpResult r = m_result;
                if (!m_done || r == null) return null;
                if (r.networkError != null) return r.networkError;
                return r.code >= 400 ? "HTTP/" + r.version + " " + r.code + " " + r.reason : null;
            }
        }

        public long responseCode { get { HttpResult r = m_result; return r == null || r.networkError != null ? 0 : r.code; } }

        public float downloadProgress { get { return m_call == null ? -1f : m_done ? 1f : m_call.downloadProgress; } }

        public float uploadProgress { get { return m_call == null ? -1f : m_done ? 1f : m_call.uploadProgress; } }

        public ulong downloadedBytes { get { return m_call == null ? 0ul : (ulong)m_call.downloadedBytes; } }

        /// <summary>
        /// Jumps from 0 to the full body length once uploadProgress reaches 1, for example 0 and
        /// then 2048 for a 2048-byte body; Unity reports the bytes sent so far while the upload
        /// runs.
        /// </summary>
        public ulong uploadedBytes { get { return m_call == null || uploadHandler == null || m_call.uploadProgress < 1f ? 0ul : (ulong)uploadHandler.data.Length; } }

        public void SetRequestHeader(string name, string value)
        {
            m_requestHeaders.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            m_requestHeaders.Add(new KeyValuePair<string, string>(name, value));
        }

        public string GetRequestHeader(string name)
        {
            foreach (KeyValuePair<string, string> h in m_requestHeaders)
                if (string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase)) return h.Value;
            return null;
        }

        public string GetResponseHeader(string name)
        {
            HttpResult r = m_result;
            string v;
            return r != null && r.headers.TryGetValue(name, out v) ? v : null;
        }

        public Dictionary<string, string> GetResponseHeaders()
        {
            HttpResult r = m_result;
            return r == null || r.networkError != null ? null : new Dictionary<string, string>(r.headers);
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_op != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its request cannot be sent again");
            m_op = new UnityWebRequestAsyncOperation { webRequest = this };
            DownloadHandler dh = downloadHandler;
            m_call = new HttpCall { method = method ?? kHttpVerbGET, url = url, timeoutSeconds = timeout };
            if (uploadHandler != null)
            {
                m_call.body = uploadHandler.data ?? new byte[0];
                m_call.contentType = uploadHandler.contentType ?? "application/octet-stream";
            }
            m_call.headers.AddRange(m_requestHeaders);
            CertificateHandler ch = certificateHandler;
            if (ch != null) m_call.validateCertificate = ch.Validate;
            if (dh != null)
            {
                m_call.buffer = dh.m_preallocated;
                m_call.onLength = n => dh.OnContentLength(n);
                m_call.onData = (b, n) => dh.OnData(b, n);
            }
            else
            {
                m_call.onData = (b, n) => true;
            }
            StandInHttp.Start(m_call).ContinueWith(t =>
            {
                HttpResult r = t.Result;
                m_result = r;
                if (dh != null)
                {
                    try { dh.OnComplete(); } catch (Exception e) { Debug.LogException(e); }
                }
                m_done = true;
                StandInPlayer.Post(() => m_op.Complete());
            }, TaskContinuationOptions.ExecuteSynchronously);
            return m_op;
        }

        [Obsolete("Use SendWebRequest.")]
        public AsyncOperation Send() { return SendWebRequest(); }

        public void Abort()
        {
            if (m_call != null && !m_done) m_call.cancel.Cancel();
        }

        public void Dispose()
        {
            Abort();
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
            if (disposeCertificateHandlerOnDispose) certificateHandler?.Dispose();
        }

        public static string EscapeURL(string s) { return WWW.EscapeURL(s); }

        public static string UnEscapeURL(string s) { return WWW.UnEscapeURL(s); }
    }
}
