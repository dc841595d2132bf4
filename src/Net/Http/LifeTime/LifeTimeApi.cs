/*
 * Fetches the server time with one MessagePack POST and gives the reply straight to callback.
 * Nothing is cached, and the time string is not parsed.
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



namespace Alice.Net.Http.LifeTime
{    /// <summary>
    /// 時刻取得API
    /// </summary>
    public class LifeTimeApi
    {
        const string GetLifeTimeUrl = "/api/life_time/get_life_time";

        [MsgpackTypemap]
        public class GetLifeTimRes : AppResBase
        {
            /// <summary>
            /// Arrives as text. Turning it into a date is left to whoever reads the reply.
            /// </summary>
            public string lifeTime;
        }
            
        /// <summary>
        /// サーバー時刻を取得を取得する
        /// </summary>
        public static void GetLifeTime(
            Action<GetLifeTimRes> callback,
            Action<IEnumerable<TelvonexResError>> onError = null,
            bool isSetKvs = false)
        {
            // Passes callback directly, with no wrapping handler in between.
            AppMsgPackDataApi.Post<GetLifeTimRes>(GetLifeTimeUrl, callback, onError);
        }
    }
}
