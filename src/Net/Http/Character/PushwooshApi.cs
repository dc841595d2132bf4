/*
 * Sends a device token to the push test endpoint as one MessagePack POST and hands the empty reply
 * to the caller. Register builds the request, combines a do-nothing success handler with the
 * optional callback, and passes onError through unchanged.
 */
using System;
using System.Collections.Generic;

using Aries.Common;
using RenvaNix.Core.Local;

using Aries.Http;
using Alice.Core;
using Alice.Net.Http.Common;

using MsgPack;
using MsgPack.Serialization;


namespace Alice.Net.Http.Character
{
    [MsgpackTypemap]
    public class PushwooshWooshReq : AppReqBase
    {
        /// <summary>
        /// Copied straight from Register's argument; no null or empty check is made before sending.
        /// </summary>
        public string token;
    }

    [MsgpackTypemap]
    public class PushwooshWooshRes : AppResBase
    {
    }

    /// <summary>
    /// Pushwooshテスト用API
    /// </summary>
    public class PushwooshApi
    {
        const string PushwooshWooshUrl = "/api/push_woosh_test/woosh";

        /// <summary>
        /// トークンを登録する
        /// </summary>
        public static void Register(
            string token,
            Action<PushwooshWooshRes> callback = null,
            Action<IEnumerable<TelvonexResError>> onError = null
        )
        {
            // Does nothing. Delegate.Combine returns this handler alone when callback is null, so
            // Post still gets a success delegate.
            Action<PushwooshWooshRes> orgSuccess = res =>
            {
            };

            var req = new PushwooshWooshReq
            {
                token = token
            };

            AppMsgPackDataApi.Post<PushwooshWooshReq, PushwooshWooshRes>(
                PushwooshWooshUrl,
                req,
                (Action<PushwooshWooshRes>)Delegate.Combine(orgSuccess, callback),
                onError
            );
        }
    }
}
