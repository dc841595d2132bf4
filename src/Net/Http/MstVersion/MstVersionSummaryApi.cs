/*
 * Sends the client's master version summaries to the server and gets the server's summaries and
 * creation times back, in one MessagePack POST. CheckMstVersion wraps the array in a request and
 * combines an empty handler with callback. It takes no error handler and stores nothing locally.
 */
using System;

using Aries.Common;
using RenvaNix.Core.Local;

using Aries.Http;
using Alice.Core;
using Alice.Data.MstVersionSummary;
using Alice.Net.Http.Common;

using MsgPack;
using MsgPack.Serialization;


namespace Alice.Net.Http.MstVersion
{
    [MsgpackTypemap]
    public class MstVersionReq : AppReqBase
    {
        public MstVersionSummaryRecord[] mstVersionSummaryList;
    }

    [MsgpackTypemap]
    public class MstVersionRes : AppResBase
    {
        /// <summary>
        /// The latest creation time arrives twice, as a DateTime and as a string. CheckMstVersion
        /// reads neither.
        /// </summary>
        public DateTime lastMstVersionCreatedTime;
        public string lastCreatedTime;
        public MstVersionSummaryRecord[] mstVersionSummaryList;
    }


    /// <summary>
    /// MstVersionApi
    /// </summary>
    public class MstVersionApi
    {
        const string CheckMstVersionUrl = "/api/mst/check_mst_version";

        /// <summary>
        /// マスターバージョンをチェックする
        /// </summary>
        public static void CheckMstVersion(
            MstVersionSummaryRecord[] recordList,
            Action<MstVersionRes> callback)
        {
            // Empty. Delegate.Combine returns it alone when callback is null, so Post always gets
            // a success delegate.
            Action<MstVersionRes> orgSuccess = res =>
            {
            };

            var req = new MstVersionReq();
            // The caller's array is placed in the request as given.
            req.mstVersionSummaryList = recordList;

            AppMsgPackDataApi.Post<MstVersionReq, MstVersionRes>(
                CheckMstVersionUrl,
                req,
                (Action<MstVersionRes>)Delegate.Combine(orgSuccess, callback)
            );
        }
    }
}
