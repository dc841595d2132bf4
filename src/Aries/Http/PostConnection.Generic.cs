using UnityEngine;
using System.Collections.Generic;
using AG.Net;

namespace Aries.Http {
    /// <summary>
    /// POST of a Telvonex API request: the body is the request container, encoded (and signed)
    /// by the RequestEncoder when the WWW is created, so each retry sends a fresh request id.
    /// </summary>
    public class PostConnection<reqT, resT> : Connection {
        RequestEncoder<reqT, resT> encoder;

        protected PostConnection(MultiLine serverDomain, string url, RequestEncoder<reqT, resT> encoder,
                                 Dictionary<string, string> headers = null)
            : base(serverDomain, url, headers)
        {
            this.encoder = encoder;
        }

        public static Connection Create(MultiLine serverDomain, string url, RequestEncoder<reqT, resT> encoder,
                                        Dictionary<string, string> headers = null) {
            return new PostConnection<reqT, resT>(serverDomain, url, encoder, headers);
        }

        protected override WWW createWWW() {
            Headers["User-Agent"] = UserAgent.GetUserAgent();
            encoder.NewEncode();
            // A body makes WWW send a POST, so one zero byte is sent when there is none.
            return new WWW(Url, encoder.Payload ?? new byte[1], Headers);
        }
    }
}
