/*
 * Fetches the player's penalty record from the server with a body-less post. The decoded response
 * goes to an optional callback and errors go only to onError; nothing is stored locally here.
 */
using System;
using System.Collections.Generic;
using Aries.Http;
using Alice.Net.Http.Common;
using Alice.Data.Penalty;

namespace Alice.Net.Http.Penalty
{
    [MsgpackTypemap]
    public class PenaltyUserDataRes : AppResBase
    {
        /// <summary> プレイヤーペナルティ基本情報レコード </summary>
        public PenaltyUserDataRecord penaltyUserData;
    }

    public class PenaltyApi
    {
        const string GetPenaltyUserDataUrl = "/api/penalty/get_penalty_user_data";

        public static void GetPenaltyUserData(Action<PenaltyUserDataRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // The null check lets callers omit callback, in which case the response is received
            // and discarded.
            Action<PenaltyUserDataRes> action = (PenaltyUserDataRes res) =>
            {
                if (callback != null)
                {
                    callback(res);
                }
            };
            AppMsgPackDataApi.Post<PenaltyUserDataRes>(GetPenaltyUserDataUrl, action, onError);
        }
    }
}
