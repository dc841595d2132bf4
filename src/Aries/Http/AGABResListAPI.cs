/*
 * A GET API with an empty request whose response is the raw body text. Its server domain is the
 * resource multi-line taken from NetHelper. createConnection builds an AGABResConnection wired to
 * this API's handlers. decodeResponse wraps the body in an AGTelvonexStrRes on the thread pool and
 * hands the result, or a DecodeError exception, back on the main thread.
 */
namespace Aries.Http
{
    using System;
    using System.Threading;
    using UnityEngine;
    using AG.Net;

    public class AGABResListAPI : TelvonexMsgPackAPI<TelvonexEmptyReq, AGTelvonexStrRes>
    {
        public AGABResListAPI(string url) : base(url, null, null, "GET") {}

        public override AG.Net.MultiLine ServerDomain {
            get {
                return NetHelper.Instance.ResMultiLine;
            }
        }

        protected override void createConnection(Action<Connection> callback)
        {
            // IsBackground is used as the test for being off the main thread; in that case the
            // method re-enters itself through RunInMainThread and returns without building
            // anything here.
            if (System.Threading.Thread.CurrentThread.IsBackground) { //線程調度要在主線程做
                Aries.Coroutines.AriesCoroutine.RunInMainThread(() => {
                    createConnection(callback);
                });
                return;
            }
            var connection = AGABResConnection.Create(this.ServerDomain, Url);
            connection.SetEventHandlers(onFinish, onErrorAG, onCancel, OnProgress);
            callback.Invoke(connection);
        }

        protected override void decodeResponse(WWW www, Action<TelvonexResContainer<AGTelvonexStrRes>, AriesHttpException> callback)
        {
            var data = www.text;
            ThreadPool.QueueUserWorkItem(o => {
                try {
                    var responseCointainer = new TelvonexResContainer<AGTelvonexStrRes>();
                    responseCointainer.payload = new AGTelvonexStrRes(data);
                    Aries.Coroutines.AriesCoroutine.RunInMainThread(() => {
                        callback.Invoke(responseCointainer, null);
                    });
                } catch (Exception e) {
                    Aries.Coroutines.AriesCoroutine.RunInMainThread(() => {
                        var ex = new AriesHttpException(AriesHttpException.Reason.DecodeError, www.url, e);
                        callback.Invoke(null, ex);
                    });
                }
            });
        }
    }
}
