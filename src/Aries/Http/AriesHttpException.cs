using UnityEngine;
using System;
using System.Net;
using System.Collections.Generic;

namespace Aries.Http {
	public class AriesHttpException : Exception {
		public enum Reason {
			Unknown,
			Offline,
			Timeout,
			NetworkError,
			EncodeError,
			DecodeError,
			ClientError,
			ServerError,
			CallbackException
		}

		public AriesHttpException()
			: base() {
		}

	    public AriesHttpException(Reason reason, string message)
			: base(message) {
			ErrorReason = reason;
			RawErrorMessage = message;
			// No response is attached here, so headers start as an empty dictionary rather than
			// null.
			ResponseHeaders = new Dictionary<string, string>();
		}

		public AriesHttpException(Reason reason, string url, Exception innerException)
			: this(reason, innerException.Message, url, innerException) {}

		public AriesHttpException(Reason reason, string message, string url, Exception innerException)
			: base(message, innerException) {
			ErrorReason = reason;
			RawErrorMessage = message;
			Url = url;
			ResponseHeaders = new Dictionary<string, string>();
		}

		public AriesHttpException(Reason reason, WWW www)
			: this(reason, www.error, www) {}	

        public AriesHttpException(Reason reason, string message, WWW www)
            : base(www.error) {
            ErrorReason = reason;
            RawErrorMessage = message;
            Url = www.url;

			if (www.isDone) {
                Response = www.bytes;
                HasResponse = (www.bytes != null && 0 < www.bytes.Length);
                ResponseHeaders = www.responseHeaders;

                if (www.HasErrorStatusCode()) {
                    StatusCode = (HttpStatusCode)www.ErrorStatusCode();
                }
            }
            else {
                ResponseHeaders = new Dictionary<string, string>();
            }
		}

		public Reason ErrorReason { get; private set; }
		public string RawErrorMessage { get; private set; }
		public string Url { get; private set; }
		public bool HasResponse { get; private set; }
		public HttpStatusCode StatusCode { get; private set; }
		public Dictionary<string, string> ResponseHeaders { get; private set; }
		public byte[] Response { get; private set; }

		/// <summary>
		/// Formats the text as reason, message, then the URL in parentheses. It falls back to
		/// Message when RawErrorMessage is null or empty.
		/// </summary>
		public override string ToString() {
			return string.Format("{0}: {1}({2})", 
				                 ErrorReason, (!string.IsNullOrEmpty(RawErrorMessage)) ? RawErrorMessage : Message,
				                 Url);
		}
	}
}
