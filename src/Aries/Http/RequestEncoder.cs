/*
 * Packs an API's request container with MsgPack and passes the bytes to the OnSign handler,
 * exposing them through Payload and completion through Done. NewEncode first stamps the container
 * with the current RequestId.Id, while the Encode coroutine encodes without stamping. done is
 * never reset, so it stays true once set.
 */
namespace Aries.Http
{
    using AG.Net;
    using System;
    using System.Collections;
    using System.Threading;
    using UnityEngine;

    /// <summary>
    /// pass request data to encode.
    /// </summary>
    public class RequestEncoder<reqT, resT>
    {
        private ITelvonexAPI<reqT, resT> api;
        private byte[] payload;
        private bool done;

        public RequestEncoder(ITelvonexAPI<reqT, resT> api)
        {
            this.api = api;
        }

        public void NewEncode()
        {
            api.RequestContainer.CalRequestId(RequestId.Id);
            encode();
        }

        public byte[] Payload
        {
            get
            {
                return payload;
            }
        }

        public bool Done
        {
            get
            {
                return done;
            }
        }

        public Action<ITelvonexAPI, byte[]> OnSign { get; set; }

        /// <summary>
        /// encode runs synchronously here, so done is already true when the loop is reached and the
        /// coroutine ends without yielding.
        /// </summary>
        public IEnumerator Encode()
        {
            encode();
            while (!done)
            {
                yield return null;
            }
        }

        private void runInThread()
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                encode();
            });
        }

        /// <summary>
        /// Run in java thread.
        /// </summary>
        private void runInJavaThread()
        {
            AndroidJavaRunnable encodeRunner = new AndroidJavaRunnable(encode);
            AndroidJavaObject encodeThread = new AndroidJavaObject("java.lang.Thread", encodeRunner);
            encodeThread.Call("start");
        }

        /// <summary>
        /// Any exception from packing or signing is swallowed. If packing throws, payload keeps its
        /// earlier value and OnSign is not called. done still becomes true, so waiters resume even
        /// on failure.
        /// </summary>
        private void encode()
        {
            try {
                payload = encodeRequetContainer();
                dispatchSigning();
            } catch (Exception) {
            } finally {
                done = true;
            }
        }

        private byte[] encodeRequetContainer()
        {
            if (typeof(reqT).GetType() == typeof(TelvonexEmptyReq)) {
                return null;
            }
            var packer = new MsgPack.ObjectPacker();
            var payload = packer.Pack(api.RequestContainer);
            return payload;
        }

        private void dispatchSigning()
        {
            if (OnSign != null) {
                OnSign(api, payload);
            }
        }
    }
}
