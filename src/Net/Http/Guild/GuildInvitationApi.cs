/*
 * Defines the MessagePack request and response shapes for guild invitations, plus
 * GuildInvitationApi, whose static methods post them through AppMsgPackDataApi.Post.
 * GuildInvitationRequest and GuildInvitationCancel take user ids, and GuildInvitationList returns
 * per-user entries. InvitationGuildList returns guild records, and GuildInvitationApproval and
 * GuildInvitationDeny take guild ids. Every method combines an empty local handler with the
 * caller's callback, so no response changes GuildModelRepository here; callers must fetch again to
 * see the effect.
 */
using Alice.Net.Http.Common;
using System;
using System.Collections.Generic;
using Alice.Data.User;
using Alice.Data.Guild;
using Alice.Model.Guild;
using Aries.Common;
using Aries.Http;

namespace Alice.Net.Http.Guild
{
    [MsgpackTypemap]
    public class GuildInvitationListReq : AppReqBase
    {
    }

    [MsgpackTypemap]
    public class GuildInvitationListRes : AppResBase
    {
        /// <summary>
        /// The array holds GuildInvitationList entries, the same element type that
        /// GuildInvitationSearchRes uses.
        /// </summary>
        public GuildInvitationList[] guildInvitationList;
    }

    /// <summary>
    /// Unlike the request and response classes, this one has no MsgpackTypemap attribute. It
    /// appears only as an array element inside GuildInvitationListRes and GuildInvitationSearchRes.
    /// </summary>
    public class GuildInvitationList
    {
        public UserDataRecord userData;
        public GuildUserConfigDataRecord guildUserConfigData;
        public int totalPower;
        public string guildName;
    }

    [MsgpackTypemap]
    public class GuildInvitationRequestReq : AppReqBase
    {
        /// <summary>
        /// The id of the user being invited. The request carries no guild id.
        /// </summary>
        public int invitationUserId;
    }

    [MsgpackTypemap]
    public class GuildInvitationRequestRes : AppResBase
    {
        /// <summary>
        /// The success and message pair also appears on the cancel, approval and deny responses. It
        /// is left to callback to inspect.
        /// </summary>
        public bool success;
        public string message;
    }

    [MsgpackTypemap]
    public class GuildInvitationCancelReq : AppReqBase
    {
        public int cancelUserId;
    }

    [MsgpackTypemap]
    public class GuildInvitationCancelRes : AppResBase
    {
        public bool success;
        public string message;
    }


    [MsgpackTypemap]
    public class InvitationGuildListReq :AppReqBase
    {
    }

    [MsgpackTypemap]
    public class InvitationGuildListRes :AppResBase
    {
        /// <summary>
        /// These are guild records, unlike the per-user GuildInvitationList entries in
        /// GuildInvitationListRes.
        /// </summary>
        public GuildDataRecord[] invitationGuildList;
    }

    [MsgpackTypemap]

    public class GuildInvitationApprovalReq : AppReqBase
    {
        /// <summary>
        /// The guild whose invitation is accepted. GuildInvitationDenyReq has the same field for
        /// refusal.
        /// </summary>
        public int guildDataId;
    }

    [MsgpackTypemap]
    public class GuildInvitationApprovalRes : AppResBase
    {
        public bool success;
        public string message;
    }

    [MsgpackTypemap]
    public class GuildInvitationDenyReq : AppReqBase
    {
        public int guildDataId;
    }

    [MsgpackTypemap]
    public class GuildInvitationDenyRes : AppResBase
    {
        public bool success;
        public string message;
    }

    /// <summary>
    /// Both GuildInvitationSearch overloads share this request, and each fills only its own fields.
    /// The keyword overload leaves invitationActionType null and invitationGvgJoinType 0. The other
    /// overload leaves keyword 0.
    /// </summary>
    [MsgpackTypemap]
    public class GuildInvitationSearchReq : AppReqBase
    {
        /// <summary>
        /// 検索文字
        /// </summary>
        public int keyword;

        /// <summary>
        /// This array is set only by the second GuildInvitationSearch overload.
        /// </summary>
        public int[] invitationActionType;

        /// <summary>
        /// GVG参加タイプ
        /// </summary>
        public int invitationGvgJoinType;
    }

    [MsgpackTypemap]
    public class GuildInvitationSearchRes : AppResBase
    {
        public GuildInvitationList[] invitationSearchList;
    }
    
    public class GuildInvitationApi
    {
        /// <summary>
        /// Relative paths. GuildInvitationSearchUrl is the only one shared, used by both search
        /// overloads.
        /// </summary>
        private const string GuildInvitationListUrl = "/api/guild/guild_invitation_list";
        private const string GuildInvitationRequestUrl = "/api/guild/guild_invitation_request";
        private const string GuildInvitationCancelUrl = "/api/guild/guild_invitation_cancel";
        private const string InvitationGuildListUrl = "/api/guild/invitation_guild_list";
        private const string GuildInvitationApprovalUrl = "/api/guild/guild_invitation_approval";
        private const string GuildInvitationDenyUrl = "/api/guild/guild_invitation_deny";
        private const string GuildInvitationSearchUrl = "/api/guild/guild_invitation_search";
        
        /// <summary>
        /// Both parameters are optional. If callback is omitted, only the empty act is posted and
        /// the response has no client-side effect.
        /// </summary>
        public static void GuildInvitationList(Action<GuildInvitationListRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<GuildInvitationListRes> act = (res) =>
            {
            };
            
            AppMsgPackDataApi.Post(GuildInvitationListUrl, act + callback, onError);
        }
        public static void GuildInvitationRequest(int invitationUserId,Action<GuildInvitationRequestRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            var req = new GuildInvitationRequestReq();
            req.invitationUserId = invitationUserId;

            Action<GuildInvitationRequestRes> act = (res) =>
            {
            };
            AppMsgPackDataApi.Post(GuildInvitationRequestUrl, req, act + callback, onError);
        }
        /// <summary>
        /// Like GuildInvitationRequest, this takes a user id rather than a guild id.
        /// </summary>
        public static void GuildInvitationCancel(int cancelUserId, Action<GuildInvitationCancelRes> callback,Action<IEnumerable<TelvonexResError>> onError)
        {
            var req = new GuildInvitationCancelReq();
            req.cancelUserId = cancelUserId;

            Action<GuildInvitationCancelRes> act = (res) =>
            {
            };
            AppMsgPackDataApi.Post(GuildInvitationCancelUrl, req, act + callback, onError);
        }

         /// <summary>
         /// Posts with no request body and returns guild records rather than per-user entries.
         /// </summary>
         public static void InvitationGuildList(Action<InvitationGuildListRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            Action<InvitationGuildListRes> act = (res) =>
            {
            };

            AppMsgPackDataApi.Post(InvitationGuildListUrl, act + callback, onError);
        }

        /// <summary>
        /// Accepts the invitation from guild guildDataId. Unlike CreateGuild in GuildApi, it does
        /// not clear GuildModelRepository, so cached guild data stays as it was until
        /// GetGuildData() is called.
        /// </summary>
        public static void GuildInvitationApproval(int guildDataId, Action<GuildInvitationApprovalRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            var req = new GuildInvitationApprovalReq();
            req.guildDataId = guildDataId;

            Action<GuildInvitationApprovalRes> act = (res) =>
            {
            };
            AppMsgPackDataApi.Post(GuildInvitationApprovalUrl, req, act + callback, onError);
        }

        /// <summary>
        /// Refuses the invitation from guild guildDataId. Nothing local changes.
        /// </summary>
        public static void GuildInvitationDeny(int guildDataId , Action<GuildInvitationDenyRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            var req = new GuildInvitationDenyReq();
            req.guildDataId = guildDataId;

            Action<GuildInvitationDenyRes> act = (res) =>
            {
            };
            AppMsgPackDataApi.Post(GuildInvitationDenyUrl, req, act + callback, onError);
        }
        /// <summary>
        /// Posts to the same path and expects the same response type as the overload below. Because
        /// callback and onError default to null, omitting callback leaves the results unused on the
        /// client.
        /// </summary>
        public static void GuildInvitationSearch(int keyword, Action<GuildInvitationSearchRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var req = new GuildInvitationSearchReq();
            req.keyword = keyword;

            Action<GuildInvitationSearchRes> act = (res) =>
            {
            };
            AppMsgPackDataApi.Post(GuildInvitationSearchUrl, req, act + callback, onError);
        }

        /// <summary>
        /// The invitationActionType array is stored in the request as given, including when it is
        /// null.
        /// </summary>
        public static void GuildInvitationSearch(int invitationGvgJoinType, int[] invitationActionType, Action<GuildInvitationSearchRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var req = new GuildInvitationSearchReq();
            req.invitationGvgJoinType = invitationGvgJoinType;
            req.invitationActionType = invitationActionType;

            Action<GuildInvitationSearchRes> act = (res) =>
            {
            };
            AppMsgPackDataApi.Post(GuildInvitationSearchUrl, req, act + callback, onError);
        }
    }
}
