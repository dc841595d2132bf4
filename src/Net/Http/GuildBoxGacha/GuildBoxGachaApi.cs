/*
 * Wraps the guild box gacha endpoints: top info, reward list, lineup, draw and updating a
 * temporary present. For top info, reward list and lineup, the response handler first empties
 * related local Rdb tables and then passes the response to the caller. Draw and present-update
 * responses are passed straight through. Request classes are nested inside GuildBoxGachaApi while
 * response classes sit at namespace level, so callers reach the requests as
 * GuildBoxGachaApi.GetGuildBox...Req.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.Net.Http.Common;
using MsgPack.Serialization;
using Aries.Http;
using Aries.Common;
using UnityEngine;
using RenvaNix.Util;
using RenvaNix.Core.Local;
using Alice.Data.GuildBoxGacha;

namespace Alice.Net.Http.GuildBoxGacha
{
    public class GuildBoxGachaApi
    {
        const string GetGuildBoxGachaTopUrl = "/api/gacha/get_guild_gacha_top";
        const string GetGuildBoxGachaRewardUrl = "/api/gacha/get_guild_gacha_reward_list";
        const string GuildBoxGachaContentListUrl = "/api/gacha/get_guild_gacha_content_list";
        const string GuildBoxGachaExecUrl = "/api/gacha/guild_gacha_exec";
        const string GuildBoxGachaUpdateTempPresentUrl = "/api/gacha/update_temp_present_data";

        /// <summary>
        /// ギルドボックストップ情報取得
        /// </summary>
        public static void GetGuildBoxGachaTop(Action<GetGuildBoxGachaTopRes> callback, Action<IEnumerable<Aries.Http.TelvonexResError>> onError = null)
        {
            System.Action<GetGuildBoxGachaTopRes> finishRead = delegate(GetGuildBoxGachaTopRes res)
            {
                // The three tables are emptied first and then the whole response object is handed
                // to RegistrationDataAtLocalDB, so no earlier info, log or pickup rows remain
                // alongside the new data.
                AriesSingleton<Rdb>.Instance.DeleteAll<GuildBoxGachaInfoDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<GuildBoxGachaLogMessageListDataRecord>();
                AriesSingleton<Rdb>.Instance.DeleteAll<GuildBoxGachaPickupDataRecord>();

                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);

                callback(res);
            };

            AppMsgPackDataApi.Post<GetGuildBoxGachaTopRes>(GetGuildBoxGachaTopUrl, finishRead, onError);
        }

        /// <summary>
        /// ゆくとぼリスト情報取得
        /// </summary>
        public static void GetGuildBoxGachaRewardData(int guildGachaMstId, Action<GetGuildBoxGachaRewardDataRes> callback, Action<IEnumerable<Aries.Http.TelvonexResError>> onError = null)
        {
            System.Action<GetGuildBoxGachaRewardDataRes> finishRead = delegate(GetGuildBoxGachaRewardDataRes res)
            {
                // Old reward rows are deleted, but the response's rewardData is not registered
                // here; it reaches the caller only through res.
                AriesSingleton<Rdb>.Instance.DeleteAll<RewardDataRecord>();
                callback(res);
            };

            GetGuildBoxGachaRewardDataReq request = new GetGuildBoxGachaRewardDataReq()
            {
                guildGachaMstId = guildGachaMstId
            };
            AppMsgPackDataApi.Post<GetGuildBoxGachaRewardDataReq, GetGuildBoxGachaRewardDataRes>(GetGuildBoxGachaRewardUrl, request, finishRead, onError);
        }

        /// <summary>
        /// ゆくとぼガチャラインナップ情報取得
        /// </summary>
        public static void GetGuildBoxGachaContent(int guildGachaMstId, Action<GetGuildBoxGachaContentRes> callback, Action<IEnumerable<Aries.Http.TelvonexResError>> onError)
        {
            System.Action<GetGuildBoxGachaContentRes> finishRead = delegate(GetGuildBoxGachaContentRes res)
            {
                // Same pattern as the reward list: the lineup table is cleared and the new lineup
                // is passed only to the caller.
                AriesSingleton<Rdb>.Instance.DeleteAll<GuildBoxGachaContentDataRecord>();
                callback(res);
            };
            
            GetGuildBoxGachaContentReq request = new GetGuildBoxGachaContentReq() 
            { 
                guildGachaMstId = guildGachaMstId 
            };
            AppMsgPackDataApi.Post<GetGuildBoxGachaContentReq, GetGuildBoxGachaContentRes>(GuildBoxGachaContentListUrl, request, finishRead, onError);
        }

        /// <summary>
        /// ゆくとぼガチャ実行
        /// </summary>
        public static void GetGuildBoxGachaExec(int guildGachaMstId, Action<GetGuildBoxGachaExecRes> callback, Action<IEnumerable<Aries.Http.TelvonexResError>> onError)
        {
            System.Action<GetGuildBoxGachaExecRes> finishRead = delegate(GetGuildBoxGachaExecRes res)
            {
                // No local data is touched, so the drawn object in gainObject reaches only the
                // caller.
                callback(res);
            };

            GetGuildBoxGachaExecReq request = new GetGuildBoxGachaExecReq()
            {
                guildGachaMstId = guildGachaMstId
            };
            AppMsgPackDataApi.Post<GetGuildBoxGachaExecReq, GetGuildBoxGachaExecRes>(GuildBoxGachaExecUrl, request, finishRead, onError);
        }
        /// <summary>
        /// 仮プレゼント情報更新
        /// </summary>
        public static void GetGuildBoxUpdateTempPresent(int guildGachaTempPresentDataId, int status, Action<GetGuildBoxUpdateTempPresentRes> callback, Action<IEnumerable<Aries.Http.TelvonexResError>> onError)
        {
            System.Action<GetGuildBoxUpdateTempPresentRes> finishRead = delegate(GetGuildBoxUpdateTempPresentRes res)
            {
                callback(res);
            };

            // Sends the temporary present's ID together with the given status value. The
            // response's success flag and freeCoinNum are left for the caller to act on.
            GetGuildBoxUpdateTempPresentReq request = new GetGuildBoxUpdateTempPresentReq()
            {
                guildGachaTempPresentDataId = guildGachaTempPresentDataId,
                status = status,
            };
            AppMsgPackDataApi.Post<GetGuildBoxUpdateTempPresentReq, GetGuildBoxUpdateTempPresentRes>(GuildBoxGachaUpdateTempPresentUrl, request, finishRead, onError);
        }

        [MsgpackTypemapAttribute]
        public class GetGuildBoxGachaRewardDataReq : AppReqBase
        {
            public int guildGachaMstId;
        }

        [MsgpackTypemapAttribute]
        public class GetGuildBoxGachaContentReq : AppReqBase
        {
            public int guildGachaMstId;
        }

        [MsgpackTypemapAttribute]
        public class GetGuildBoxGachaExecReq : AppReqBase
        {
            public int guildGachaMstId;
        }

        [MsgpackTypemapAttribute]
        public class GetGuildBoxUpdateTempPresentReq : AppReqBase
        {
            public int status;
            public int guildGachaTempPresentDataId;
        }
    }

    /// <summary>
    /// ギルドボックトップ情報取得
    /// </summary>
    [MsgpackTypemapAttribute]
    public class GetGuildBoxGachaTopRes : AppResBase
    {
        public GuildBoxGachaInfoDataRecord gachaInfo;
        public GuildBoxGachaLogMessageListDataRecord[] gachaLogMessageList;
        public GuildBoxGachaPickupDataRecord[] gachaPickupList;
        /// <summary>
        /// The table for this record is not among the three cleared in GetGuildBoxGachaTop.
        /// </summary>
        public GuildBoxGachaTempPresentDataRecord tempPresentData;
        public int necessaryCount;
        public bool isJoinGuild;
    }

    [MsgpackTypemapAttribute]
    public class GetGuildBoxGachaRewardDataRes : AppResBase
    {
        public int drawCount;
        /// <summary>
        /// drawCount comes back alongside rewardData, and neither is stored locally by
        /// GetGuildBoxGachaRewardData.
        /// </summary>
        public RewardDataRecord[] rewardData;
    }

    [MsgpackTypemapAttribute]
    public class GetGuildBoxGachaContentRes : AppResBase
    {
        public GuildBoxGachaContentDataRecord[] guildGachaContent;
    }

    [MsgpackTypemapAttribute]
    public class GetGuildBoxGachaExecRes : AppResBase
    {
        public GuildBoxGachaGainObjectDataRecord gainObject;
    }

    [MsgpackTypemapAttribute]
    public class GetGuildBoxUpdateTempPresentRes : AppResBase
    {
        public bool success;
        public int freeCoinNum;
    }
}
