// Stand-in for Unity's UnityEngine.Networking download/upload/certificate handlers (DownloadHandler, DownloadHandlerBuffer, DownloadHandlerScript, DownloadHandlerAssetBundle, UploadHandler, UploadHandlerRaw, CertificateHandler): fed by the stand-in HTTP transport as data arrives.
using System;
using System.IO;
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] m_preallocated;
        volatile bool m_isDone;

        internal DownloadHandler() { }

        public bool isDone { get { return m_isDone; } }

        public byte[] data { get { return GetData(); } }

        public string text { get { return GetText(); } }

        protected virtual byte[] GetData() { return null; }

        protected virtual string GetText()
        {
            byte[] b = GetData();
            if (b == null) return null;
            int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(b, skip, b.Length - skip);
        }

        protected virtual bool ReceiveData(byte[] data, int dataLength) { return true; }

        protected virtual void ReceiveContentLength(int contentLength) { }

        protected virtual void CompleteContent() { }

        protected virtual float GetProgress() { return 0f; }

        internal bool OnData(byte[] b, int n) { return ReceiveData(b, n); }

        internal void OnContentLength(long n) { ReceiveContentLength((int)Math.Min(int.MaxValue, n)); }

        internal void OnComplete()
        {
            try { CompleteContent(); }
            finally { m_isDone = true; }
        }

        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        readonly MemoryStream m_stream = new MemoryStream();

        public DownloadHandlerBuffer() { }

        protected override bool ReceiveData(byte[] data, int dataLength)
        {
            lock (m_stream) m_stream.Write(data, 0, dataLength);
            return true;
        }

        protected override byte[] GetData()
        {
            lock (m_stream) return m_stream.ToArray();
        }

        public static string GetContent(UnityWebRequest www) { return www.downloadHandler?.text; }
    }

    public class DownloadHandlerScript : DownloadHandler
    {
        public DownloadHandlerScript() { }

        public DownloadHandlerScript(byte[] preallocatedBuffer)
        {
            if (preallocatedBuffer == null || preallocatedBuffer.Length < 1) throw new ArgumentException("Cannot create a preallocated-buffer DownloadHandlerScript backed by a null or zero-length array");
            m_preallocated = preallocatedBuffer;
        }
    }

    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        readonly string m_url;
        readonly MemoryStream m_stream = new MemoryStream();
        AssetBundle m_bundle;

        /// <summary>
        /// The crc argument, and in the other constructors version and hash, are ignored in this
        /// stub; Unity checks a downloaded bundle against a nonzero CRC and uses version or hash
        /// for bundle caching.
        /// </summary>
        public DownloadHandlerAssetBundle(string url, uint crc) { m_url = url; }

        public DownloadHandlerAssetBundle(string url, uint version, uint crc) { m_url = url; }

        public DownloadHandlerAssetBundle(string url, Hash128 hash, uint crc) { m_url = url; }

        protected override bool ReceiveData(byte[] data, int dataLength)
        {
            m_stream.Write(data, 0, dataLength);
            return true;
        }

        protected override byte[] GetData() { throw new NotSupportedException("Raw data access is not supported for asset bundles"); }

        protected override string GetText() { throw new NotSupportedException("String access is not supported for asset bundles"); }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_bundle == null && isDone) m_bundle = AssetBundle.FromBytes(Path.GetFileNameWithoutExtension(new Uri(m_url).AbsolutePath), m_stream.ToArray());
                return m_bundle;
            }
        }

        public static AssetBundle GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerAssetBundle)?.assetBundle; }
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] m_data;

        internal UploadHandler() { }

        public byte[] data { get { return m_data; } }

        public string contentType { get; set; }

        /// <summary>
        /// Always 0 in this stub; Unity's UploadHandler.progress reports how much of the body has
        /// been sent, from 0 to 1.
        /// </summary>
        public float progress { get { return 0f; } }

        public virtual void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_data = data; }
    }

    public class CertificateHandler : IDisposable
    {
        protected virtual bool ValidateCertificate(byte[] certificateData) { return false; }

        internal bool Validate(byte[] certificateData) { return ValidateCertificate(certificateData); }

        public virtual void Dispose() { }
    }
}
