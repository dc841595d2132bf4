/*
 * A Connection for resource downloads. Create is the only public way to build one, createWWW
 * issues a plain GET through WWW on the connection's Url, and CreateWWWOperation wraps that
 * factory, the timeout and the callbacks in a WwwOperation.
 */
namespace AG.Net
{
    using Aries.Http;
    using System;
    using UnityEngine;

    public class AGABResConnection : Connection
    {
        protected AGABResConnection(MultiLine serverDomain, string url)
            : base(serverDomain, url)
        {
        }

        public static Connection Create(MultiLine serverDomain, string url)
        {
            return new AGABResConnection(serverDomain, url);
        }

        protected override WWW createWWW()
        {
            return new WWW(this.Url);
        }

        protected override WwwOperation CreateWWWOperation(string url, Func<WWW> wwwFactory, float timeout,
            Action<WWW> onFinish = null, Action<AriesHttpException> onError = null, Action onCancel = null, Action<WWW> onProgress = null)
        {
            return new WwwOperation(url, wwwFactory, timeout, onFinish, onError, onCancel, onProgress);
        }
    }
}
