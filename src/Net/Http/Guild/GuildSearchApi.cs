/*
 * Searches for guilds by posting through AppMsgPackDataApi.Post and receives GuildDataRecord
 * arrays. The two GuildSearch overloads share one request type and path and differ only in which
 * fields they fill. GuildRecommendSearch posts with no request body to a separate path. No result
 * is stored locally; callers handle the list in callback.
 */
using Alice.Net.Http.Common;
using System;
using System.Collections.Generic;
using Alice.Data.Guild;
using Aries.Http;

namespace Alice.Net.Http.Guild
{
    /// <summary>
    /// Fields that the chosen overload does not set keep their defaults: the arrays and guildName
    /// stay null and the ints stay 0. For example, the name search sends gvgTimeType and
    /// subscriptionActionType as null and subscriptionStyleType and subscriptionGvgJoinType as 0.
    /// </summary>
    [MsgpackTypemap]
    public class GuildSearchReq : AppReqBase
    {
        /// <summary>
        /// ギルド名検索ワード
        /// </summary>
        public string guildName;

        /// <summary>
        /// GVG可能時間
        /// </summary>
        public int[] gvgTimeType;

        public int subscriptionStyleType;

        /// <summary>
        /// GVG参加タイプ
        /// </summary>
        public int subscriptionGvgJoinType;

        public int[] subscriptionActionType;
    }

    [MsgpackTypemap]
    public class GuildSearchRes : AppResBase
    {
        public GuildDataRecord[] guildDataList;
    }

    [MsgpackTypemap]
    public class GulidReccomendSearchRes : AppResBase
    {
        public GuildDataRecord[] guildDataList;
    }

    public class GuildSearchApi
    {
        private const string GuildSearchUrl = "/api/guild/guild_search";
        private const string GuildReccomendSearchUrl = "/api/guild/recommend_guild_search";

        /// <summary>
        /// ギルド名による検索
        /// </summary>
        public static void GuildSearch(string guildName, Action<GuildSearchRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var req = new GuildSearchReq();
            req.guildName = guildName;

            Action<GuildSearchRes> act = (res) =>
            {
            };
            AppMsgPackDataApi.Post(GuildSearchUrl, req, act + callback, onError);
        }

        /// <summary>
        /// サブスクリプション設定を元にした検索
        /// </summary>
        public static void GuildSearch(int[] gvgTimeType, int subscriptionStyleType, int subscriptionGvgJoinType, int[] subscriptionActionType, Action<GuildSearchRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            
            // This overload leaves guildName null and sends only the settings fields.
            var req = new GuildSearchReq();
            req.gvgTimeType = gvgTimeType;
            req.subscriptionStyleType = subscriptionStyleType;
            req.subscriptionGvgJoinType = subscriptionGvgJoinType;
            req.subscriptionActionType = subscriptionActionType;

            Action<GuildSearchRes> act = (res) =>
            {
            };
            AppMsgPackDataApi.Post(GuildSearchUrl, req, act + callback, onError);
        }

        /// <summary>
        /// Posts with no request body to the recommend path and reads the reply as GuildSearchRes,
        /// the same type the GuildSearch overloads return.
        /// </summary>
        public static void GuildRecommendSearch(Action<GuildSearchRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<GuildSearchRes> act = (res) =>
            {
            };
            AppMsgPackDataApi.Post(GuildReccomendSearchUrl, act + callback, onError);
        }
    }    
}
