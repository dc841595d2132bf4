/*
 * Turns request objects into UTF-8 JSON bytes with LitJson and turns JSON response text back into
 * typed objects. It also supplies the JSON Content-Type header for requests.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

namespace Aries.Http {
    public class DefaultJsonProtocol 
        : IConnectionProtocol,
        ITextResponseDeserializer
    {
        public byte[] SerializeRequest<Req>(Req reqData) {
            string reqJson = JsonMapper.ToJson(reqData);
            return System.Text.Encoding.UTF8.GetBytes(reqJson);
        }

        /// <summary>
        /// Builds the body for requests that carry no data by serializing null.
        /// </summary>
        public byte[] SerializeRequest() {
            string reqJson = JsonMapper.ToJson(null);
            return System.Text.Encoding.UTF8.GetBytes(reqJson);
        }

        public Res DeserializeResponse<Res>(WWW www)
        {
            return DeserializeResponse<Res>(www.text, www.url, www.responseHeaders);
        }

        public Res DeserializeResponse<Res>(string response, string url, Dictionary<string, string> responseHeader)
        {
            // An empty body, or the literal text null, returns default(Res) without calling the
            // parser; for a class type that is null.
            if (string.IsNullOrEmpty(response) || response == "null")
                return default(Res);
            return JsonMapper.ToObject<Res>(response);
        }

        /// <summary>
        /// The url is not consulted. Each call builds a new dictionary, so a caller can add headers
        /// without affecting other requests.
        /// </summary>
        public Dictionary<string, string> GetRequestHeaders(string url) {
            Dictionary<string, string> defaultHeaders = new Dictionary<string, string>();
            defaultHeaders.Add("Content-Type", "application/json; charset=utf-8");
            return defaultHeaders;
        }

    }
}
