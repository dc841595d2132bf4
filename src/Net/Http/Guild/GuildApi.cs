/*
 * Sends guild requests to the server through AppMsgPackDataApi.Post, with one static method per
 * path in the constants below. Each method builds a request object when the call needs parameters.
 * It then posts a local handler combined with the caller's callback, so the local step runs first
 * and the callback second. These local steps keep GuildModelRepository in line with the server:
 * the parameterless GetGuildData stores the returned guild, and CreateGuild, GuildLeave and
 * GuildRemove clear it so a later GetGuildData() can refill it.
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
    public class GuildApi
    {
        /// <summary>
        /// Relative server paths. GetGuildDataUrl and GuildMemberListUrl each back two overloads;
        /// every other path here is posted to by a single method.
        /// </summary>
        private const string CreateGuildUrl = "/api/guild/create_guild";
        private const string GetGuildDataUrl = "/api/guild/guild_data";
        private const string GuildMemberListUrl = "/api/guild/guild_member_list";
        private const string GuildJoinRequestUrl = "/api/guild/guild_join_request";
        private const string GuildMemberRemoveUrl = "/api/guild/guild_member_remove";
        private const string GuildJoinRequestApprovalUrl = "/api/guild/guild_join_request_approval";
        private const string GuildJoinRequestDenyUrl = "/api/guild/guild_join_request_deny";
        private const string GuildJoinRequestListUrl = "/api/guild/guild_join_request_list";
        private const string UserJoinRequestListUrl = "/api/guild/user_join_request_list";
        private const string UserJoinRequestCancelUrl = "/api/guild/user_join_request_cancel";
        private const string GuildLeaveUrl = "/api/guild/guild_leave";
        private const string GuildRemoveUrl = "/api/guild/guild_remove";
        private const string GuildTitleListUrl = "/api/guild/guild_title_list";

        /// <summary>
        /// Creates a guild with the given name and description. Because act is combined ahead of
        /// callback, the repository is already empty when callback runs, so callback should call
        /// GetGuildData() to refill it.
        /// </summary>
        public static void CreateGuild(string guildName, string guildDescription, Action<CreateGuildRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            var req = new CreateGuildReq();
            req.guildName = guildName;
            req.guildDescription = guildDescription;

            Action<CreateGuildRes> act = (res) =>
            {
                //更新のためにデータを削除
                AriesSingleton<GuildModelRepository>.Instance.DeleteAll();
            };
            // Delegate + builds a multicast delegate that invokes act and then callback; a null
            // callback leaves just act.
            AppMsgPackDataApi.Post(CreateGuildUrl, req, act + callback, onError);
        }


        /// <summary>
        /// Fetches guild data without a request body. Of the two overloads, this is the only one
        /// that filters the result and stores it in GuildModelRepository.
        /// </summary>
        public static void GetGuildData(Action<GuildDataRes> callback, Action<IEnumerable<TelvonexResError>> onError = null, bool isSetKvs = false)
        {
            Action<GuildDataRes> act = (res) =>
            {
                // This call comes before Update, so whatever ReplaceFilterWords changes on
                // guildData is already in place when the repository takes res and when callback
                // later receives the same res instance.
                res.guildData.ReplaceFilterWords(true, true, true, true, true);
                AriesSingleton<GuildModelRepository>.Instance.Update(res);
            };
            AppMsgPackDataApi.Post(GetGuildDataUrl, act + callback, onError, false);
        }

        /// <summary>
        /// Fetches the guild chosen by guildDataId. Unlike the overload above, it neither filters
        /// nor stores the response, so GuildModelRepository keeps whatever it held before.
        /// </summary>
        public static void GetGuildData(int guildDataId, Action<GuildDataRes> callback, Action<IEnumerable<TelvonexResError>> onError = null, bool isSetKvs = false)
        {
            // An empty act keeps act + callback non-null even when callback is null, so Post
            // always receives a handler. The same pattern recurs in most methods below.
            Action<GuildDataRes> act = (res) =>
            {
            };

            var req = new GuildDataReq();
            req.guildDataId = guildDataId;


            AppMsgPackDataApi.Post(GetGuildDataUrl, req, act + callback, onError);
        }


        /// <summary>
        /// Posts with no request body. The overload below sends a guildDataId instead. Neither
        /// overload caches the member list.
        /// </summary>
        public static void GuildMemberList(Action<GuildMemberListRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<GuildMemberListRes> act = (res) =>
            {
            };
            AppMsgPackDataApi.Post(GuildMemberListUrl, act + callback, onError);
        }

        public static void GuildMemberList(int guildDataId, Action<GuildMemberListRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<GuildMemberListRes> act = (res) =>
            {
            };

            var req = new GuildMemberListReq();
            req.guildDataId = guildDataId;


            AppMsgPackDataApi.Post(GuildMemberListUrl, req, act + callback, onError);
        }


        /// <summary>
        /// Sends a join request for guild guildDataId. The repository is not touched, so cached
        /// guild data stays the same until another fetch.
        /// </summary>
        public static void GuildJoinRequest(int guildDataId, Action<GuildJoinRequestRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            var req = new GuildJoinRequestReq();
            req.guildDataId = guildDataId;

            Action<GuildJoinRequestRes> act = (res) =>
            {
            };
            AppMsgPackDataApi.Post(GuildJoinRequestUrl, req, act + callback, onError);
        }


        /// <summary>
        /// Removes user removeUserId from guild guildDataId. No member data is refreshed here, so
        /// call GuildMemberList again to see the change.
        /// </summary>
        public static void GuildMemberRemove(int guildDataId, int removeUserId, Action<GuildMemberRemoveRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            var req = new GuildMemberRemoveReq();
            req.guildDataId = guildDataId;
            req.removeUserId = removeUserId;
            
            Action<GuildMemberRemoveRes> act = (res) =>
            {
            };
            AppMsgPackDataApi.Post(GuildMemberRemoveUrl, req, act + callback, onError);
        }


        /// <summary>
        /// Posts with no request body and clears GuildModelRepository before callback runs, as
        /// CreateGuild does.
        /// </summary>
        public static void GuildLeave(Action<GuildLeaveRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            Action<GuildLeaveRes> act = (res) =>
            {
                //更新のためにデータを削除
                AriesSingleton<GuildModelRepository>.Instance.DeleteAll();
            };

            AppMsgPackDataApi.Post(GuildLeaveUrl, act + callback, onError);
        }


        /// <summary>
        /// The request carries only the joining user's id; no guild id is sent.
        /// </summary>
        public static void GuildJoinRequestApproval(int joinUserId, Action<GuildJoinRequestApprovalRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            var req = new GuildJoinRequestApprovalReq();
            req.joinUserId = joinUserId;

            Action<GuildJoinRequestApprovalRes> act = (res) =>
            {
            };
            AppMsgPackDataApi.Post(GuildJoinRequestApprovalUrl, req, act + callback, onError);
        }


        /// <summary>
        /// Like the approval call, this sends only a user id, here denyUserId.
        /// </summary>
        public static void GuildJoinRequestDeny(int denyUserId, Action<GuildJoinRequestDenyRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            var req = new GuildJoinRequestDenyReq();
            req.denyUserId = denyUserId;

            Action<GuildJoinRequestDenyRes> act = (res) =>
            {
            };
            AppMsgPackDataApi.Post(GuildJoinRequestDenyUrl, req, act + callback, onError);
        }

        /// <summary>
        /// Both parameters default to null. If callback is omitted, only the empty act is posted,
        /// so the response has no effect on the client.
        /// </summary>
        public static void GuildJoinRequestList(Action<GuildJoinRequestListRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<GuildJoinRequestListRes> act = (res) =>
            {
            };

            AppMsgPackDataApi.Post(GuildJoinRequestListUrl, act + callback, onError);
        }

        public static void UserJoinRequestList(Action<UserJoinRequestListRes> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<UserJoinRequestListRes> act = (res) =>
            {
            };

            AppMsgPackDataApi.Post(UserJoinRequestListUrl, act + callback, onError);
        }

        /// <summary>
        /// Takes the same guildDataId that GuildJoinRequest sent. The repository is left unchanged.
        /// </summary>
        public static void UserJoinRequestCancel(int guildDataId, Action<UserJoinRequestCancelRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            var req = new UserJoinRequestCancelReq();
            req.guildDataId = guildDataId;

            Action<UserJoinRequestCancelRes> act = (res) =>
            {
            };

            AppMsgPackDataApi.Post(UserJoinRequestCancelUrl, req, act + callback, onError);
        }

        /// <summary>
        /// Clears GuildModelRepository before callback, as GuildLeave does.
        /// </summary>
        public static void GuildRemove(Action<GuildRemoveRequestRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            Action<GuildRemoveRequestRes> act = (res) =>
            {
                //更新のためにデータを削除
                AriesSingleton<GuildModelRepository>.Instance.DeleteAll();
            };

            // The request argument is the null literal, so the compiler cannot infer the request
            // type from it. Both type arguments are therefore written out to select the
            // GuildRemoveRequestReq and GuildRemoveRequestRes pair.
            AppMsgPackDataApi.Post<GuildRemoveRequestReq, GuildRemoveRequestRes>(GuildRemoveUrl, null, act + callback, onError);
        }

        public static void GuildTitleList(int guildDataId, Action<GuildTitleListRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            var req = new GuildTitleListReq();
            req.guildDataId = guildDataId;

            // There is no local handler here: callback goes to Post as is, so a null callback
            // reaches Post as null and nothing is cached.
            AppMsgPackDataApi.Post(GuildTitleListUrl, req, callback, onError);
        }
    }
}
