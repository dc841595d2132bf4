/*
 * Asks the server which stages of one main-scenario map to show. It builds a request holding the
 * map ID and posts it to a fixed path through AppMsgPackDataApi.Post. The decoded stage ID list is
 * passed to onSuccess, and errors go only to onError.
 */
using System;
using System.Collections.Generic;
using Aries.Http;
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Museum
{
    [MsgpackTypemap]
    public class GetMainScenarioProgressReq : AppReqBase
    {
        /// <summary> メインシナリオマップID </summary>
        public int questMapMstId;
    }

    [MsgpackTypemap]
    public class GetMainScenarioProgressRes : AppResBase
    {
        /// <summary> シナリオ表示状況リスト </summary>
        public int[] questStageMstIds;
    }

    public class MuseumApi
    {
        const string GetMainScenarioProgressUrl = "/api/museum/get_main_scenario_progress";

        public static void GetMainScenarioProgress(int questMapMstId, Action<GetMainScenarioProgressRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            GetMainScenarioProgressReq req = new GetMainScenarioProgressReq();
            req.questMapMstId = questMapMstId;
            // The empty lambda is combined with onSuccess using delegate +. Combining with null
            // returns the lambda, so Post always gets a non-null success delegate even when the
            // caller passes no onSuccess.
            Action<GetMainScenarioProgressRes> action = (GetMainScenarioProgressRes res) =>
            {
            };
            AppMsgPackDataApi.Post<GetMainScenarioProgressReq, GetMainScenarioProgressRes>(
                GetMainScenarioProgressUrl,
                req,
                action + onSuccess,
                onError
            );
        }
    }
}
