/*
 * Each call builds a GET or POST connection with the headers Protocol gives for the url, wraps
 * onFinish in a decoding step, then starts the connection and returns it. Connection errors go
 * straight to onError. Only a failed decode also raises OnDeserializeError. Protocol defaults to
 * JSON and can be replaced.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Aries.Http {
    /// <summary>
    /// Sends plain GET/POST requests whose bodies are written and read by Protocol, and hands the
    /// decoded response to the caller. A body that does not decode is reported as a DecodeError
    /// to OnDeserializeError and to the call's onError.
    /// </summary>
    public class BasicAPI {
        /// <summary>
        /// The empty handler lets the event be raised without a null check.
        /// </summary>
        public event Action<AriesHttpException> OnDeserializeError = exception => {};

        public IConnectionProtocol Protocol { get; set; }

        public BasicAPI() {
            Protocol = new DefaultJsonProtocol();
        }

        public Connection Get<Res>(string url, Action<Res> onFinish,
            Action<AriesHttpException> onError, Action onCancel = null)
        {
            var connection = GetConnection.Create(url, Protocol.GetRequestHeaders(url));
            return connection.SetEventHandlers(decodeHandler(onFinish, onError), onError, onCancel).Start();
        }

        public Connection Post<Req, Res>(string url, Req reqData,
            Action<Res> onFinish, Action<AriesHttpException> onError, Action onCancel = null)
            where Req : ReqBase
        {
            var connection = PostConnection.Create(url, Protocol.SerializeRequest(reqData), Protocol.GetRequestHeaders(url));
            return connection.SetEventHandlers(decodeHandler(onFinish, onError), onError, onCancel).Start();
        }

        /// <summary>
        /// Unlike the other calls, onCancel is required here. The body is whatever
        /// Protocol.SerializeRequest() gives with no data.
        /// </summary>
        public Connection Post<Res>(string url, Action<Res> onFinish,
            Action<AriesHttpException> onError, Action onCancel)
        {
            var connection = PostConnection.Create(url, Protocol.SerializeRequest(), Protocol.GetRequestHeaders(url));
            return connection.SetEventHandlers(decodeHandler(onFinish, onError), onError, onCancel).Start();
        }

        Action<WWW> decodeHandler<Res>(Action<Res> onFinish, Action<AriesHttpException> onError) {
            return www => {
                Res res;
                try {
                    // Protocol is read again when the response arrives, so replacing it
                    // mid-request changes how the response is decoded.
                    res = Protocol.DeserializeResponse<Res>(www);
                }
                catch (Exception ex) {
                    var exception = new AriesHttpException(AriesHttpException.Reason.DecodeError, www.url, ex);
                    OnDeserializeError(exception);
                    // OnDeserializeError fires first, then onError, and onFinish is skipped.
                    if (onError != null) onError(exception);
                    return;
                }
                // With no onFinish, the decoded response is dropped.
                if (onFinish != null) onFinish(res);
            };
        }
    }
}
