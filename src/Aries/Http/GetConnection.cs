/*
 * Builds GET requests. Create stores the URL and optional headers, and createWWW sets the shared
 * User-Agent and opens a WWW with no body, which Unity sends as a GET.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Aries.Http {
    public class GetConnection : Connection {
        protected GetConnection(string url, Dictionary<string, string> headers = null) 
            : base(url, headers) {}

        public static Connection Create(string url, Dictionary<string, string> headers = null) {
            return new GetConnection(url, headers);
        }

        protected override WWW createWWW() {
            Headers["User-Agent"] = UserAgent.GetUserAgent();
            return new WWW(Url, null, Headers);
        }
    }
}
