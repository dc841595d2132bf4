/*
 * Defines MessagePack request and response pairs for changing guild settings, plus a static client
 * that sends each request to its server endpoint. Each GuildSettingsApi method builds a request
 * object from its arguments and posts it through AppMsgPackDataApi.Post to a fixed relative URL.
 * The decoded response goes to a combined delegate that runs a local handler first and the
 * caller's callback second. The local handlers are where responses reach shared client state: the
 * GuildModelRepository, the GuildUserConfigDataModelRepository, the Rdb store, or
 * ReplaceFilterWords on the returned guild data. The onError delegate is passed straight through
 * to Post.
 */
namespace Alice.Net.Http.Guild
{
    using Alice.Net.Http.Common;
    using Alice.Model.Guild;

    /// <summary>
    /// Each request class extends AppReqBase and is filled field by field in GuildSettingsApi; each
    /// paired response class extends AppResBase and is the type Post decodes for the matching URL.
    /// </summary>
    [MsgpackTypemap]
    public class SetIsAutoAcceptReq : AppReqBase
    {
        public bool isAutoAccept;
    }

    [MsgpackTypemap]
    public class SetIsAutoAcceptRes : AppResBase
    {
        public bool success;
        public string message;
    }

    [MsgpackTypemap]
    public class SetGvgPushCallReq : AppReqBase
    {
        public string gvgPushCallComment;
    }

    [MsgpackTypemap]
    public class SetGvgPushCallRes : AppResBase
    {
        /// <summary>
        /// SetGvgPushCall calls ReplaceFilterWords on this record without a null check, before the
        /// caller's callback sees it.
        /// </summary>
        public Alice.Data.Guild.GuildDataRecord guildData;
        public string message;
    }

    // SetGuildSubMasterReq
    [MsgpackTypemap]
    public class SetGuildSubMasterReq : AppReqBase
    {
        public int guildSubMasterUserId;
        public bool isSetting;
    }

    [MsgpackTypemap]
    public class SetGuildSubMasterRes : AppResBase
    {
        /// <summary>
        /// The local handler in SetGuildSubMaster does not store this list, so the caller's
        /// callback must consume it.
        /// </summary>
        public GuildMemberInfo[] guildMemberList;
        public string message;
    }

    [MsgpackTypemap]
    public class SetGuildSubscriptionReq : AppReqBase
    {
        public bool isRecruit;
        public int subscriptionPowerType;
        public int subscriptionGvgJoinType;
        /// <summary>
        /// This is an array, while the other subscription settings are single ints.
        /// </summary>
        public int[] subscriptionActionType;
        public int subscriptionStyleType;
        public string subscriptionComment;
    }

    [MsgpackTypemap]
    public class SetGuildSubscriptionRes : AppResBase
    {
        public bool success;
        public string message;
    }

    [MsgpackTypemap]
    public class SetGuildTacticsReq : AppReqBase
    {
        public string tacticsDescription;
    }

    [MsgpackTypemap]
    public class SetGuildTacticsRes : AppResBase
    {
        public bool success;
        public string message;
    }

    [MsgpackTypemap]
    public class SetGuildUserConfigReq : AppReqBase
    {
        /// <summary>
        /// The request holds the caller's array reference, not a copy, so the caller should not
        /// change it before the request is serialized.
        /// </summary>
        public int[] rearguardGvgTimeType;
        public int invitationGvgJoinType;
        public int invitationGuildRankType;
        public int[] invitationActionType;
        public bool isInvitationSearch;
        public bool isFrontRowChange;
    }

    [MsgpackTypemap]
    public class SetGuildUserConfigRes : AppResBase
    {
        public bool success;
        /// <summary>
        /// SetGuildUserConfig writes this record into GuildUserConfigDataModelRepository before the
        /// caller's callback runs.
        /// </summary>
        public Alice.Data.Guild.GuildUserConfigDataRecord myGuildUserConfigData;
    }

    [MsgpackTypemap]
    public class SetFavoriteMemberReq : AppReqBase
    {
        public int favoritePridelorMember;
    }

    [MsgpackTypemap]
    public class SetFavoriteMemberRes : AppResBase
    {
        public bool success;
        public string message;
    }

    [MsgpackTypemap]
    public class SetBasicGuildDataReq : AppReqBase
    {
        public string guildName;
        public string guildDescription;
        public int[] gvgTimeType;
    }

    [MsgpackTypemap]
    public class SetBasicGuildDataRes : AppResBase
    {
        /// <summary>
        /// SetGuildBasicData runs ReplaceFilterWords(true, true) on this record before the caller's
        /// callback.
        /// </summary>
        public Alice.Data.Guild.GuildDataRecord guildData;
        public bool success;
        public string message;
    }

    [MsgpackTypemap]
    public class SetRecruitSettingsReq : AppReqBase
    {
        public bool isAutoAccept;
        public bool isRecruit;
        public int subscriptionPowerType;
        public int subscriptionGvgJoinType;
        public int[] subscriptionActionType;
        public int subscriptionStyleType;
        public string subscriptionComment;
    }

    [MsgpackTypemap]
    public class SetRecruitSettingsRes : AppResBase
    {
        /// <summary>
        /// SetRecruitSettings applies ReplaceFilterWords with four arguments to this record before
        /// the caller's callback.
        /// </summary>
        public Alice.Data.Guild.GuildDataRecord guildData;
        public bool success;
        public string message;
    }

}

namespace Alice.Net.Http.Guild
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Aries.Common;
    using Aries.Http;
    using Alice.Net.Http.Common;
    using Alice.Data.Guild;
    using RenvaNix.Core.Local;
    using Alice.Data.User;
    using Alice.Model.Guild;

    public class GuildSettingsApi
    {

        /// <summary>
        /// These are relative paths, and each public method below posts to exactly one of them.
        /// </summary>
        const string GuildMasterMigrationUrl = "/api/guild/guild_master_migration";
        const string SetGuildTitleUrl = "/api/guild/set_guild_title";
        const string SetGvgPushCallUrl = "/api/guild/set_gvg_push_call";
        const string SetGuildSubMasterUrl = "/api/guild/set_guild_sub_master";
        const string SetGuildTacticsUrl = "/api/guild/set_guild_tactics";
        const string SetGuildUserConfigUrl = "/api/guild/set_guild_user_config";
        const string SetFavoriteMemberUrl = "/api/guild/set_favorite_member";
        const string SetBasicGuildDataUrl = "/api/guild/set_basic_guild_data";
        const string SetRecruitSettingsUrl = "/api/guild/set_recruit_settings";

        public static void GuildMasterMigration( int migratedUserId, Action<GuildMasterMigrationRes> callback, Action<IEnumerable<TelvonexResError>> onError )
        {
            var callLocal = new Action<GuildMasterMigrationRes>((res) => {
            });
            GuildMasterMigrationReq req = new GuildMasterMigrationReq();
            req.migratedUserId = migratedUserId;

            // Adding the delegates yields a multicast delegate that invokes callLocal first and
            // then callback with the same response. If callback is null, the sum is just
            // callLocal. Here callLocal is empty, so only the caller's callback does work.
            AppMsgPackDataApi.Post<GuildMasterMigrationReq, GuildMasterMigrationRes>(GuildMasterMigrationUrl, req, callLocal + callback, onError);
        }

        /// <summary>
        /// The onError parameter defaults to null here and in SetFavoriteMember; the other methods
        /// require it explicitly.
        /// </summary>
        public static void SetGuildTitle(int guildTitleMstId, Action<SetGuildTitleRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var callLocal = new Action<SetGuildTitleRes>((res) => {
                // Storing the returned guild record in the shared repository before the caller's
                // callback means that callback already sees the updated model.
                AriesSingleton<GuildModelRepository>.Instance.Update(res.guildData);
            });
            SetGuildTitleReq req = new SetGuildTitleReq();
            req.guildTitleMstId = guildTitleMstId;

            AppMsgPackDataApi.Post<SetGuildTitleReq, SetGuildTitleRes>(SetGuildTitleUrl, req, callLocal + callback, onError);
        }

        public static void SetGvgPushCall(bool isGvgPushCall, string gvgPushCallComment, Action<SetGvgPushCallRes> callback, Action<IEnumerable<TelvonexResError>> onError )
        {
            var callLocal = new Action<SetGvgPushCallRes>((res) => {
                // The three flags differ from the ones passed at the other ReplaceFilterWords
                // calls. They select per-endpoint behavior inside ReplaceFilterWords, so copy them
                // with care.
                res.guildData.ReplaceFilterWords(false, false, true);
            });
            SetGvgPushCallReq req = new SetGvgPushCallReq();
            // Only the comment is sent; the isGvgPushCall argument is not placed on the request.
            req.gvgPushCallComment = gvgPushCallComment;

            AppMsgPackDataApi.Post<SetGvgPushCallReq, SetGvgPushCallRes>(SetGvgPushCallUrl, req, callLocal + callback, onError);
        }

        public static void SetGuildSubMaster(int guildSubMasterUserId, bool isSetting, Action<SetGuildSubMasterRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            var callLocal = new Action<SetGuildSubMasterRes>((res) => {
            });
            SetGuildSubMasterReq req = new SetGuildSubMasterReq();
            req.guildSubMasterUserId = guildSubMasterUserId;
            req.isSetting = isSetting;

            // The response's guildMemberList is handed to callback untouched, because callLocal
            // does nothing.
            AppMsgPackDataApi.Post<SetGuildSubMasterReq, SetGuildSubMasterRes>(SetGuildSubMasterUrl, req, callLocal + callback, onError);
        }

        public static void SetGuildTactics(string tacticsDescription, Action<SetGuildTacticsRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            var callLocal = new Action<SetGuildTacticsRes>((res) => {
                
            });
            SetGuildTacticsReq req = new SetGuildTacticsReq();
            req.tacticsDescription = tacticsDescription;

            // Nothing is cached locally, so any state change after setting tactics is up to the
            // caller's callback.
            AppMsgPackDataApi.Post<SetGuildTacticsReq, SetGuildTacticsRes>(SetGuildTacticsUrl, req, callLocal + callback, onError);
        }

        public static void SetGuildUserConfig( int[] rearguardGvgTimeType, int invitationGvgJoinType, int invitationGuildRankType, int[] invitationActionType,
                                               bool isInvitationSearch, bool isFrontRowChange, Action<SetGuildUserConfigRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            var callLocal = new Action<SetGuildUserConfigRes>((res) => {
                // Every UserDataRecord is removed from the Rdb singleton before the new config is
                // stored. Both steps run before the caller's callback, so the callback sees the
                // cleared user records and the new config.
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();
                AriesSingleton<GuildUserConfigDataModelRepository>.Instance.Update(res.myGuildUserConfigData);
            });
            SetGuildUserConfigReq req = new SetGuildUserConfigReq();
            // Arguments map one-to-one onto request fields; the arrays are assigned by reference.
            req.rearguardGvgTimeType = rearguardGvgTimeType;
            req.invitationGvgJoinType = invitationGvgJoinType;
            req.invitationGuildRankType = invitationGuildRankType;
            req.invitationActionType = invitationActionType;
            req.isInvitationSearch = isInvitationSearch;
            req.isFrontRowChange = isFrontRowChange;

            AppMsgPackDataApi.Post<SetGuildUserConfigReq, SetGuildUserConfigRes>(SetGuildUserConfigUrl, req, callLocal + callback, onError);
        }

        public static void SetFavoriteMember(int favoritePridelorMember, Action<SetFavoriteMemberRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var callLocal = new Action<SetFavoriteMemberRes>((res) => {
            });
            SetFavoriteMemberReq req = new SetFavoriteMemberReq();
            req.favoritePridelorMember = favoritePridelorMember;

            // An empty local handler means the response reaches only the caller's callback.
            AppMsgPackDataApi.Post<SetFavoriteMemberReq, SetFavoriteMemberRes>(SetFavoriteMemberUrl, req, callLocal + callback, onError);
        }

        public static void SetGuildBasicData(string guildName, string guildDescription, int[] gvgTimeType, Action<SetBasicGuildDataRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            var callLocal = new Action<SetBasicGuildDataRes>((res) => {
                // Filtering runs on the returned guild data, not on the submitted name and
                // description. Callers therefore see the filtered text while the server keeps what
                // was sent.
                res.guildData.ReplaceFilterWords(true, true);
            });
            SetBasicGuildDataReq req = new SetBasicGuildDataReq();
            req.guildName = guildName;
            req.guildDescription = guildDescription;
            req.gvgTimeType = gvgTimeType;

            // Posts to SetBasicGuildDataUrl even though the method is named SetGuildBasicData.
            AppMsgPackDataApi.Post<SetBasicGuildDataReq, SetBasicGuildDataRes>(SetBasicGuildDataUrl, req, callLocal + callback, onError);
        }

        /// <summary>
        /// subscriptionType must contain the keys subscriptionPowerType, subscriptionGvgJoinType
        /// and subscriptionStyleType. Other keys are ignored. A missing key makes the indexer throw
        /// KeyNotFoundException before anything is posted.
        /// </summary>
        public static void SetRecruitSettings( bool isAutoAccept, bool isRecruit, Dictionary<string, int> subscriptionType, string subscriptionComment,
                                               int[] subscriptionActionType, Action<SetRecruitSettingsRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            var callLocal = new Action<SetRecruitSettingsRes>((res) => {
                res.guildData.ReplaceFilterWords(false, false, false, true);
            });
            SetRecruitSettingsReq req = new SetRecruitSettingsReq();
            req.isAutoAccept = isAutoAccept;
            req.isRecruit = isRecruit;
            // For example, a dictionary holding subscriptionPowerType = 2 sets
            // req.subscriptionPowerType to 2. The lookups are exact, case-sensitive key matches
            // under the default comparer.
            req.subscriptionPowerType = subscriptionType["subscriptionPowerType"];
            req.subscriptionGvgJoinType = subscriptionType["subscriptionGvgJoinType"];
            req.subscriptionStyleType = subscriptionType["subscriptionStyleType"];
            // The action types come in as a separate array rather than through the dictionary,
            // because the dictionary only holds single int values.
            req.subscriptionActionType = subscriptionActionType;
            req.subscriptionComment = subscriptionComment;

            AppMsgPackDataApi.Post<SetRecruitSettingsReq, SetRecruitSettingsRes>(SetRecruitSettingsUrl, req, callLocal + callback, onError);
        }
    }
}
