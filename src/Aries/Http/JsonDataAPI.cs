/*
 * Static JSON front end over one shared BasicAPI. The static constructor gives it a
 * DefaultJsonProtocol and forwards its deserialize errors to this class's event. Get and Post pass
 * straight through, and setting Protocol changes the format for all later calls.
 */
using UnityEngine;
using System;

namespace Aries.Http {
    public static class JsonDataAPI {
        static BasicAPI basicAPI;

        /// <summary>
        /// Starts with an empty handler, so raising the event never hits null.
        /// </summary>
        public static event Action<AriesHttpException> OnDeserializeError = exception => {};

        static JsonDataAPI() {
            basicAPI = new BasicAPI();

            basicAPI = new BasicAPI();
            basicAPI.Protocol = new DefaultJsonProtocol();
            // Relays errors so subscribers need no access to the private BasicAPI instance.
            basicAPI.OnDeserializeError += (AriesHttpException exception) => {
                OnDeserializeError(exception);
            }; 
        }

        public static IConnectionProtocol Protocol {
            get { return basicAPI.Protocol; }
            set { basicAPI.Protocol = value; }
        }

        public static Connection Get<Res>(string url, Action<Res> onFinish,
            Action<AriesHttpException> onError, Action onCancel = null)
        {
            return basicAPI.Get(url, onFinish, onError, onCancel);
        }

        public static Connection Post<Req,Res>(string url, Req reqData,
            Action<Res> onFinish, Action<AriesHttpException> onError, Action onCancel = null)
            where Req : ReqBase
        {
            return basicAPI.Post(url, reqData, onFinish, onError, onCancel);
        }

        public static Connection Post<Res>(string url, Action<Res> onFinish,
            Action<AriesHttpException> onError, Action onCancel)
        {
            return basicAPI.Post(url, onFinish, onError, onCancel);
        }
    }
}
