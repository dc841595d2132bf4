/*
 * Wraps an absolute URL in a System.Uri and exposes its scheme, full text and path with query; it
 * always reports itself as not a local path.
 */
using UnityEngine;
using System;

namespace Aries.Http
{
    public class RemoteUrl : IUrl, IRemoteUrl
    {
        private Uri uri;

        public RemoteUrl(string absoluteUrl)
        {
            // Throws if the string cannot be parsed as an absolute URI, so bad input fails at
            // construction rather than on first use.
            uri = new Uri(absoluteUrl);
        }

        public bool IsLocalPath
        {
            get { return false; }
        }

        public string Scheme
        {
            get { return uri.Scheme; }
        }

        public string AbsoluteUrl
        {
            get { return uri.AbsoluteUri; }
        }

        public bool IsHTTP
        {
            get { return uri.Scheme == "http"; }
        }

        public bool IsHTTPS
        {
            get { return uri.Scheme == "https"; }
        }

        public bool IsHTTPorHTTPS
        {
            get { return IsHTTP || IsHTTPS; }
        }

        public string PathAndQuery
        {
            get { return uri.PathAndQuery; }
        }


    }
}
