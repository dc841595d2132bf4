/*
 * Builds POST requests from raw bytes, optional headers or a WWWForm. createWWW adds the shared
 * User-Agent and always gives WWW a body, since Unity's WWW issues a POST only when it has post
 * data.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Aries.Http {
    public class PostConnection : Connection {
        byte[] postData;
        protected PostConnection(string url
                               , byte[] postData = null
                               , Dictionary<string, string> headers = null) 
            : base(url, headers)
        {
            this.postData = postData;
        }

        public static Connection Create(string url
                                      , Dictionary<string, string> headers = null) {
            return new PostConnection(url, null, headers);
        }

        public static Connection Create(string url
                                      , byte[] postData
                                      , Dictionary<string, string> headers = null) {
            return new PostConnection(url, postData, headers);
        }

        public static Connection Create(string url, WWWForm form) {
            // Takes the form's own headers, which carry its content type, along with its encoded
            // data.
            var headers = form.headers;

            return new PostConnection(url, form.data, headers);
        }

        protected override WWW createWWW() {
            Headers["User-Agent"] = UserAgent.GetUserAgent();

            if (postData != null) {
                return new WWW(Url, postData, Headers);
            }
            else {
                // With no data, a one-byte zero body is sent so that WWW still issues a POST.
                return new WWW(Url, new byte[1], Headers);
            }
        }
    }
}
