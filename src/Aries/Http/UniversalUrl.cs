using System;
using System.IO;

namespace Aries.Http
{
    public class UniversalUrl : IUrl, IRemoteUrl, ILocalUrl
    {
        private string absoluteUrl;

        public UniversalUrl(string urlOrPath)
        {
            if (urlOrPath.StartsWith("/"))
            {
                absoluteUrl = "file://" + urlOrPath;
            }
            else if (urlOrPath.StartsWith(UnityFilePath.streamingAssetsPath))
            {
                absoluteUrl = urlOrPath;
            }
            else if (urlOrPath.Contains("://"))
            {
                absoluteUrl = new Uri(urlOrPath).AbsoluteUri;
            }
            else
            {
                absoluteUrl = "file://" + Path.Combine(Directory.GetCurrentDirectory(), urlOrPath);
            }
        }

        public bool IsLocalPath
        {
            get { return absoluteUrl.StartsWith("file://") || IsStreamingAssetsPath; }
        }

        public string Scheme
        {
            get
            {
                var pos = absoluteUrl.IndexOf(":");
                return absoluteUrl.Substring(0, pos);
            }
        }

        public string AbsoluteUrl
        {
            get { return absoluteUrl; }
        }

        public bool IsHTTP
        {
            get { return absoluteUrl.StartsWith("http://"); }
        }

        public bool IsHTTPS
        {
            get { return absoluteUrl.StartsWith("https://"); }
        }

        public bool IsHTTPorHTTPS
        {
            get { return IsHTTP || IsHTTPS; }
        }

        public string PathAndQuery
        {
            get
            {
                if (IsStreamingAssetsPath)
                {
                    return absoluteUrl;
                }
                return new Uri(absoluteUrl).PathAndQuery;
            }
        }

        public bool IsStreamingAssetsPath
        {
            get { return absoluteUrl.StartsWith(UnityFilePath.streamingAssetsPathUrl); }
        }

        public bool IsPersistentDataPath
        {
            get { return absoluteUrl.StartsWith(UnityFilePath.persistentDataPathUrl); }
        }

        public bool IsDataPath
        {
            // Streaming assets URLs are excluded even when they also start with the data path URL.
            get { return !IsStreamingAssetsPath && absoluteUrl.StartsWith(UnityFilePath.dataPathUrl); }
        }

        public string LocalPath
        {
            get
            {
                if (IsStreamingAssetsPath)
                {
                    return absoluteUrl;
                }
                if (IsLocalPath)
                {
                    return absoluteUrl.Substring(7);
                }
                return new Uri(absoluteUrl).AbsolutePath;
            }
        }
    }
}
