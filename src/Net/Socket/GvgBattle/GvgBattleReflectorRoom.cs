/*
 * Wraps one reflector room for the guild battle: it sends player actions to the server as URL
 * requests, keeps a shared-storage entry per user, and turns room join and shared-storage events
 * into model updates plus callbacks. The constructor wires the shared-storage event on the
 * connection and the base class join events, so the handlers run from construction on. Each
 * incoming handler first updates singleton state (the guild member repository or the data
 * manager's shared list) and then invokes the matching public callback, so listeners see the
 * updated state. Outgoing methods build a URL with an optional query string and send it with an
 * empty body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.Data.GvgBattle;
using Alice.Manager.GvgBattle;
using Alice.Model.GvgBattle;
using Alice.Model.User;
using Alice.Net.Common;
using Alice.Net.Socket.GvgBattle;
using Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer;
using Aries.Common;
using Aries.Reflector;
using LitJson;
using UnityEngine;
using RenvaNix.Util;

namespace Alice.Net.Socket.GvgBattle
{
    /// <summary>
    /// gvgバトルのリフレクタールーム
    /// </summary>
    public class GvgBattleReflectorRoom : VenusReflectorRoom
    {
        /// <summary>
        /// SharedFromUser変更時のコールバック
        /// </summary>
        public Action<Response.GvgBattleSharedFromUserRes> OnChangeSharedFromUser { internal get; set; }
        /// <summary>
        /// GvgBattle に参加した時のコールバック
        /// </summary>
        public Action<Response.GvgBattleJoinRoomMeRes> OnJoinRoomMe { internal get; set; }
        /// <summary>
        /// ギルドメンバーが GvgBattle に参加した時のコールバック
        /// </summary>
        public Action<Response.GvgBattleJoinRoomMemberRes> OnJoinRoomMember { internal get; set; }

        /// <summary>
        /// Attaches the shared-storage handler to the connection under the event name derived from
        /// SharedFromUser, and subscribes to the base room's own-join and member-join events.
        /// </summary>
        public GvgBattleReflectorRoom(
            string ns, string id, ReflectorConnection con) : base(ns, id, con)
        {
            var eventName = GvgBattleSocketSharedStorageEvent.SharedFromUser.ToEventName();
            con.Attach(eventName, OnGvgChangeSharedFromUser);
            OnJoin += OnGvgRoomJoinMe;
            OnMemberJoin += OnGvgRoomJoinMember;
        }

        private void OnGvgRoomJoinMe(LitJson.JsonData json)
        {
            // Messages without a payload key are ignored entirely: no model update and no
            // callback.
            if (json.Keys.Contains("payload"))
            {
                // The payload is itself a JSON string, so it is read as text and then mapped a
                // second time into the typed response.
                var payloadJson = json["payload"].GetString();
                var res = LitJson.JsonMapper.ToObject<Response.GvgBattleJoinRoomMeRes>(payloadJson);
                var member = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(res.userId);
                // Marks the joining user's guild member model as in the room before listeners are
                // told.
                member.JoinRoom();

                if (OnJoinRoomMe != null)
                {
                    OnJoinRoomMe(res);
                }
            }
        }

        private void OnGvgRoomJoinMember(string memberId, LitJson.JsonData json)
        {
            // Same flow as the own-join handler, mapping the payload into the member-join response
            // instead.
            if (json.Keys.Contains("payload"))
            {
                var payloadJson = json["payload"].GetString();
                var res = LitJson.JsonMapper.ToObject<Response.GvgBattleJoinRoomMemberRes>(payloadJson);
                var member = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(res.userId);
                member.JoinRoom();

                if (OnJoinRoomMember != null)
                {
                    OnJoinRoomMember(res);
                }
            }
        }

        /// <summary>
        /// システムスケジュール情報の取得
        /// </summary>
        public void GetSystemScheduleInfo()
        {
            EmitServer(GvgBattleSocketEmitServerUrl.GetSystemScheduleInfo.ToUrl(), string.Empty);
        }

        /// <summary>
        /// 単体対人攻撃通信
        /// </summary>
        public void AttackPlayer(int ownTargetMemberRank, int enemyTargetMemberRank)
        {
            // Wraps the single target in a one-element list, so single and multi attacks share one
            // request format.
            var enemyTargetMemberRankList = new List<int> { enemyTargetMemberRank };
            AttackPlayerMulti(enemyTargetMemberRankList);
        }

        /// <summary>
        /// 複数対人攻撃通信
        /// </summary>
        public void AttackPlayerMulti(List<int> enemyTargetMemberRankList)
        {
            // Joins the ranks with commas, e.g. ranks 3 and 5 become "3,5"; an empty list yields
            // an empty string.
            var rankStr = String.Join(",", enemyTargetMemberRankList.Select(e => e.ToString()).ToArray());
            // An empty rank list sends no request at all.
            if (string.IsNullOrEmpty(rankStr))
            {
                return;
            }
            var param = RenvaNix.Util.StringUtil.GetUrlParam(
                "enemyTargetMemberRanks", rankStr
            );
            // The query is appended after "?" to the action URL; the body stays empty, as in every
            // emit in this class.
            EmitServer(GvgBattleSocketEmitServerUrl.AttackPlayerMulti.ToUrl() + "?" + param, string.Empty);
        }

        /// <summary>
        /// 対人後のHP,FP回復通信
        /// </summary>
        public void RecoveryPlayer()
        {
            EmitServer(GvgBattleSocketEmitServerUrl.RecoveryPlayer.ToUrl(), string.Empty);
        }

        /// <summary>
        /// スタメン・控え変更通信
        /// </summary>
        public void ChangePartySequence(int targetUserId)
        {
            var param = RenvaNix.Util.StringUtil.GetUrlParam(
				"targetUserId", targetUserId
			);
            EmitServer(GvgBattleSocketEmitServerUrl.ChangePartySequence.ToUrl() + "?" + param, string.Empty);
        }

        /// <summary>
        /// スキル発動攻撃通信
        /// </summary>
        public void SkillExecPlayer(int cardDataId, int ownTargetMemberRank, int enemyTargetMemberRank)
        {
            var param = RenvaNix.Util.StringUtil.GetUrlParam(
                "cardDataId", cardDataId,
                "ownTargetMemberRank", ownTargetMemberRank,
                "enemyTargetMemberRank", enemyTargetMemberRank
            );
            EmitServer(GvgBattleSocketEmitServerUrl.SkillExecPlayer.ToUrl() + "?" + param, string.Empty);
        }

        /// <summary>
        /// アーツ詠唱通信
        /// </summary>
        public void ArtPreparePlayer(int artId)
        {
            var param = RenvaNix.Util.StringUtil.GetUrlParam(
				"artId", artId
			);
			EmitServer(GvgBattleSocketEmitServerUrl.ArtPreparePlayer.ToUrl() + "?" + param, string.Empty);
        }

        /// <summary>
        /// 城攻撃通信
        /// </summary>
        public void AttackSiegePlayer()
        {
            EmitServer(GvgBattleSocketEmitServerUrl.AttackSiege.ToUrl(), string.Empty);
        }

        /// <summary>
        /// 城回復通信
        /// </summary>
        public void RecoverySiegePlayer()
        {
            EmitServer(GvgBattleSocketEmitServerUrl.RecoverySiegePlayer.ToUrl(), string.Empty);
        }

        /// <summary>
        /// 他ユーザー用の情報を更新
        /// </summary>
        public void SetSharedFromUser(Response.GvgBattleSharedFromUserRes data)
        {
            // Falls back to key 0 when no own user model is loaded, so the entry is then stored
            // under "0".
            var ownUserModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
            var userId = 0;
            if (ownUserModel != null)
            {
                userId = ownUserModel.UserId;
            }
            // Stores the record in shared storage under the SharedFromUser event name, keyed by
            // the user id string, with the response serialised to JSON as the value.
            SetSharedStorage(GvgBattleSocketSharedStorageEvent.SharedFromUser.ToEventName(), userId.ToString(), LitJson.JsonMapper.ToJson(data));
        }

        /// <summary>
        /// 他ユーザー用の情報を取得
        /// </summary>
        public void GetSharedFromUser(int userId)
        {
            // Requests the entry stored for the given user under the same event name and key
            // scheme that SetSharedFromUser writes.
            GetSharedStorage(GvgBattleSocketSharedStorageEvent.SharedFromUser.ToEventName(), userId.ToString());
        }

        /// <summary>
        /// 他ユーザー用の情報変更通信
        /// </summary>
        private void OnGvgChangeSharedFromUser(string szResponse)
        {
            string fromUuid = string.Empty;
            // Unwraps the reflector message into its JSON body and the sender uuid.
            var json = Aries.Reflector.JsonUtility.ResponseToJson(szResponse, out fromUuid);

            // Only messages with a sender uuid and a non-null value field are processed; others
            // cause neither a state change nor a callback.
            if (!string.IsNullOrEmpty(fromUuid) && json != null && json.Keys.Contains("value") && json["value"] != null)
            {
                var responseJson = json["value"].GetString();
                var res = default(Response.GvgBattleSharedFromUserRes);

                // If the value reads as null, res stays null and the callback below still fires
                // with null.
                if (responseJson != null)
                {
                    res = LitJson.JsonMapper.ToObject<Response.GvgBattleSharedFromUserRes>(responseJson);
                    // Upserts by user id: an existing record only gets its enemy target rank
                    // replaced, while an unseen user's record is appended whole.
                    var sharedFromUser = AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleSharedFromUser.FirstOrDefault(r=>r.userId == res.user.userId);
                    if (sharedFromUser != null)
                    {
                        sharedFromUser.enemyTargetMemberRank = res.user.enemyTargetMemberRank;
                    }
                    else
                    {
                        AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleSharedFromUser.Add(res.user);
                    }
                }

                if (OnChangeSharedFromUser != null)
                {
                    OnChangeSharedFromUser(res);
                }
            }
        }
    }
}
