using Alice.Net.Http.GvgEvent;
using Aries.Common;
using System.Collections;
using System.Collections.Generic;

namespace Alice.Model.GvgEvent
{
    public class GvgEventRewardMstModelRepository : AriesSingleton<GvgEventRewardMstModelRepository>
    {
        /// <summary>
        /// Coroutine: issues the request, waits until its success callback fires, then passes the
        /// model on. On failure the error callback sets isFinish, and the callback receives a null model.
        /// </summary>
        public IEnumerator GetGvgEventRewardMstModel(System.Action<GvgEventRewardMstModel> callback)
        {
            GvgEventRewardMstModel model = null;
            bool isFinish = false;

            GvgEventApi.GetGvgEventRewardData(
                (res) =>
                {
                    model = AriesSingleton<GvgEventRewardMstModelFactory>.Instance.Create(res);
                    isFinish = true;
                },
                delegate { isFinish = true; }
            );

            // Waiting on the flag keeps the callback from running before the response has arrived
            // and set the model.
            yield return new UnityEngine.WaitUntil(() => isFinish);
            callback(model);
        }
    }
}
