/*
 * Defines the request and response shapes for the profile endpoints and the static methods that
 * post them through AppMsgPackDataApi. Read methods build a request holding a target user ID or ID
 * array and hand the decoded response to an optional callback. The two list reads and every set
 * method also rewrite the local Rdb store. They delete all rows of the affected record types and
 * then register the whole response, before the caller's callback runs. SetUserName additionally
 * refreshes the header from the own-user model.
 */
using System;
using System.Collections.Generic;
using Aries.Http;
using RenvaNix.Core.Common;
using RenvaNix.Core.Local;
using Alice.Net.Http.Common;
using Alice.Data.User;
using Alice.Data.Guild;
using Alice.Data.Job;
using Alice.Data.Deck;
using Alice.Data.RelationShip;
using Aries.Common;
using Alice.Model.User;
using Alice.View.Common.Header;
using Alice.Data.Card;

namespace Alice.Net.Http.Profile
{
    /// <summary>
    /// A flat profile for one user, returned by GetAliceTargetProfileData. It holds identity, guild
    /// membership, GvG win and loss counts, power totals and the appeal card IDs as plain values
    /// rather than record types. The method that fetches it writes none of it to the local store.
    /// </summary>
    [MsgpackTypemap]
    public class GetAliceProfileDataRes : AppResBase
    {
        /// <summary> ユーザーID </summary>
        public int userId;
        /// <summary> ユーザー名 </summary>
        public string userName;
        /// <summary> レベル </summary>
        public int level;
        /// <summary> ユーザー称号ID </summary>
        public int currentUserTitleMstId;
        /// <summary> 職業ID </summary>
        public int currentJobMstId;
        /// <summary> キャラクターID </summary>
        public int currentCharacterMstId;
        /// <summary> プレイヤーID</summary>
        public int playerId;
        /// <summary> かんそう </summary>
        public string comment;
        /// <summary> 関係性タイプ </summary>
        public string relationship;
        /// <summary> 対象の関係性タイプ </summary>
        public string targetRelationship;
        /// <summary> ギルドID </summary>
        public int guildDataId;
        /// <summary> 所属中のギルド </summary>
        public bool isGuildAvailable;
        /// <summary> ギルド加入中 </summary>
        public bool isJoinGuild;
        /// <summary> ギルド名 </summary>
        public string guildName;
        /// <summary> GvGの勝敗 Win </summary>
        public int gvgWin;
        /// <summary> GvGの勝敗 Lose </summary>
        public int gvgLose;
        /// <summary> 総合戦力 </summary>
        public int totalPower;
        /// <summary> 物理ステータス </summary>
        public int attackTotalPower;
        /// <summary> 防御ステータス </summary>
        public int defenceTotalPower;
        /// <summary> 魔法ステータス </summary>
        public int magicAttackTotalPower;
        /// <summary> 魔防ステータス </summary>
        public int magicDefenceTotalPower;
        /// <summary> カード図鑑アピール対象情報： 武器 </summary>
        public int appealWeaponCardMstId;
        /// <summary> カード図鑑アピール対象情報： ナイトメア </summary>
        public int appealNightmareCardMstId;
    }

    public class ProfileApi
    {
        #region "MsgPack.Data Object"

        /// <summary>
        /// A record-based profile bundle, returned alone by GetTargetProfileData and used as the
        /// element type of GetAllProfileDataRes.profileData.
        /// </summary>
        [MsgpackTypemap]
        public class GetProfileDataRes : AppResBase
        {
            /// <summary> ユーザーデータ </summary>
            public UserDataRecord userData;
            /// <summary> ギルドデータ </summary>
            public GuildDataRecord guildData;
            /// <summary> 職業情報 </summary>
            public JobDataRecord jobData;
            /// <summary> 職業ボーナス </summary>
            public JobBonusRecord jobBonus;
            /// <summary> デッキ編成データ </summary>
            public DeckDataRecord deckData;
            /// <summary> 関係性データ </summary>
            public RelationShipDataRecord relationshipData;
            /// <summary> ユーザー名変更履歴 </summary>
            public UserNameChangeLogRecord[] userNameChangeLogList;
        }

        [MsgpackTypemap]
        public class GetProfileDataReq : AppReqBase
        {
            /// <summary> フレンドUID </summary>
            public int targetUserId;
        }

        [MsgpackTypemap]
        public class GetAliceProfileDataReq : AppReqBase
        {
            /// <summary>
            /// The single user to look up, under the same field name as
            /// GetProfileDataReq.targetUserId but sent to the Alice profile path.
            /// </summary>
            public int targetUserId;
        }

        [MsgpackTypemap]
        public class GetAllProfileDataReq : AppReqBase
        {
            /// <summary> 対象のユーザIDリスト </summary>
            public int[] targetUserId;
        }

        [MsgpackTypemap]
        public class GetAllProfileDataRes : AppResBase
        {
            /// <summary>
            /// Each element has the same shape that GetTargetProfileData returns for one user.
            /// </summary>
            public GetProfileDataRes[] profileData;
        }

        [MsgpackTypemap]
        public class GetUserTitleDataListRes : AppResBase
        {
            /// <summary> ユーザー称号情報リスト </summary>
            public UserTitleDataRecord[] userTitleDataList;
        }

        [MsgpackTypemap]
        public class GetUserNameChangeLogListRes : AppResBase
        {
            /// <summary> ユーザーネーム履歴リスト </summary>
            public UserNameChangeLogRecord[] userNameChangeLogList;
        }

        [MsgpackTypemap]
        public class SetCommentReq : AppReqBase
        {
            /// <summary> かんそう</summary>
            public string comment;
        }

        /// <summary>
        /// Only userData is read by the SetComment handler, which filters and stores it. success
        /// and message are neither checked nor acted on there, so the store is rewritten whatever
        /// success holds, and the caller must inspect them.
        /// </summary>
        [MsgpackTypemap]
        public class SetCommentRes : AppResBase
        {
            /// <summary> true：設定成功 false:設定失敗 </summary>
            public bool success;
            /// <summary> 表示するメッセージ(空の場合は表示しない) </summary>
            public string message;
            /// <summary> ユーザーデータ </summary>
            public UserDataRecord userData;
        }

        [MsgpackTypemap]
        public class SetUserNameReq : AppReqBase
        {
            /// <summary> ユーザー名 </summary>
            public string userName;
        }

        /// <summary>
        /// Carries a fresh name change log besides the user data. That is why SetUserName clears
        /// UserNameChangeLogRecord rows as well as user rows.
        /// </summary>
        [MsgpackTypemap]
        public class SetUserNameRes : AppResBase
        {
            /// <summary> true：設定成功 false:設定失敗 </summary>
            public bool success;
            /// <summary> 表示するメッセージ(空の場合は表示しない) </summary>
            public string message;
            /// <summary> ユーザーデータ </summary>
            public UserDataRecord userData;
            /// <summary> ユーザーネーム履歴リスト </summary>
            public UserNameChangeLogRecord[] userNameChangeLogList;
        }

        [MsgpackTypemap]
        public class SetUserTitleReq : AppReqBase
        {
            /// <summary> ユーザー称号ID </summary>
            public int userTitleMstId;
        }

        [MsgpackTypemap]
        public class SetUserTitleRes : AppResBase
        {
            /// <summary> true：設定成功 false:設定失敗 </summary>
            public bool success;
            /// <summary> 表示するメッセージ(空の場合は表示しない) </summary>
            public string message;
            /// <summary> ユーザーデータ </summary>
            public UserDataRecord userData;
        }

        [MsgpackTypemap]
        public class SetLeaderCardReq : AppReqBase
        {
            /// <summary> カードデータのID </summary>
            public int cardDataId;
        }

        /// <summary>
        /// Besides user data, it carries the card records whose makeup changed.
        /// </summary>
        [MsgpackTypemap]
        public class SetLeaderCardRes : AppResBase
        {
            /// <summary> true：設定成功 false:設定失敗 </summary>
            public bool success;
            /// <summary> 表示するメッセージ(空の場合は表示しない) </summary>
            public string message;
            /// <summary> ユーザーデータ </summary>
            public UserDataRecord userData;
            /// <summary> 一部構成を変更したカードデータリスト </summary>
            public CardDataRecord[] cardDataList;
        }

        #endregion

        #region "END Point / Declaration Method"
        const string GetTargetProfileDataUrl = "/api/profile/get_target_profile_data";
        /// <summary>
        /// This path answers with the flat GetAliceProfileDataRes, while the plain target path
        /// answers with the record bundle GetProfileDataRes.
        /// </summary>
        const string GetAliceTargetProfileDataUrl = "/api/profile/get_alice_target_profile_data";
        const string GetAllTargetProfileDataUrl = "/api/profile/get_all_target_profile_data";
        const string GetUserNameChangeLogListUrl = "/api/profile/get_user_name_change_data_list";
        const string SetCommentUrl = "/api/profile/set_comment";
        const string SetUserNameUrl = "/api/profile/set_user_name";
        const string SetLeaderCardUrl = "/api/profile/set_leader_card";
        const string SetUserTitleUrl = "/api/profile/set_user_title";
        const string GetUserTitleDataListUrl = "/api/profile/get_user_title_data_list";

        /// <summary>
        /// プロフィール情報を取得する
        /// </summary>
        /// <param name="userId"> フレンドUID</param>
        public static void GetTargetProfileData(int userId, Action<GetProfileDataRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // The null check lets callback be omitted. The response is then discarded, and errors
            // reach only onError.
            Action<GetProfileDataRes> action = (GetProfileDataRes res) =>
            {
                if (callback != null)
                {
                    callback(res);
                }
            };
            var req = new GetProfileDataReq
            {
                targetUserId = userId
            };
            AppMsgPackDataApi.Post<GetProfileDataReq, GetProfileDataRes>(GetTargetProfileDataUrl, req, action, onError);
        }

        /// <summary>
        /// アリスプロフィール情報を取得します。
        /// </summary>
        /// <param name="targetUserId">対象のユーザID</param>
        /// <param name="callback">通信成功時のコールバック</param>
        /// <param name="onError">通信中にエラー発生時のコールバック</param>
        public static void GetAliceTargetProfileData(int targetUserId, Action<GetAliceProfileDataRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Same wrapper as GetTargetProfileData. Only the request and response types and the
            // path differ, and the result is not stored locally.
            Action<GetAliceProfileDataRes> action = (GetAliceProfileDataRes res) =>
            {
                if (callback != null)
                {
                    callback(res);
                }
            };
            var req = new GetAliceProfileDataReq
            {
                targetUserId = targetUserId
            };
            AppMsgPackDataApi.Post<GetAliceProfileDataReq, GetAliceProfileDataRes>(GetAliceTargetProfileDataUrl, req, action, onError);
        }

        /// <summary>
        /// プロフィール情報を取得する
        /// </summary>
        /// <param name="userIds"> フレンドUID</param>
        public static void GetAllTargetProfileData(int[] userIds, Action<GetAllProfileDataRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<GetAllProfileDataRes> action = (GetAllProfileDataRes res) =>
            {
                if (callback != null)
                {
                    callback(res);
                }
            };
            // The whole ID array goes in one request, so many profiles come back in a single round
            // trip.
            var req = new GetAllProfileDataReq
            {
                targetUserId = userIds
            };
            AppMsgPackDataApi.Post<GetAllProfileDataReq, GetAllProfileDataRes>(GetAllTargetProfileDataUrl, req, action, onError);
        }

        /// <summary>
        /// ユーザー称号リストを取得する
        /// </summary>
        /// <param name="callback"> 成功コールバック </param>
        /// <param name="onError"> エラーコールバック </param>
        public static void GetUserTitleDataList(Action<GetUserTitleDataListRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            Action<GetUserTitleDataListRes> action = (GetUserTitleDataListRes res) =>
            {
                // Every UserTitleDataRecord row is deleted before the response is registered.
                // Titles missing from the new list therefore do not stay in the local store.
                AriesSingleton<Rdb>.Instance.DeleteAll<UserTitleDataRecord>();

                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            };
            // action + callback makes a multicast delegate that invokes action first, so callback
            // sees the store already rewritten. If callback is null, the sum is just action.
            // Unlike most methods here, both parameters lack defaults and must be written at the
            // call site.
            AppMsgPackDataApi.Post<GetUserTitleDataListRes>(GetUserTitleDataListUrl, action + callback, onError);
        }

        /// <summary>
        /// ユーザー名変更履歴リストを取得する
        /// </summary>
        /// <param name="callback"> 成功コールバック </param>
        /// <param name="onError"> エラーコールバック </param>
        public static void GetUserNameChangeLogList(Action<GetUserNameChangeLogListRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<GetUserNameChangeLogListRes> action = (GetUserNameChangeLogListRes res) =>
            {
                // Clears every stored name change log row so the registered response becomes the
                // whole local log.
                AriesSingleton<Rdb>.Instance.DeleteAll<UserNameChangeLogRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            };
            AppMsgPackDataApi.Post<GetUserNameChangeLogListRes>(GetUserNameChangeLogListUrl, action + callback, onError);
        }

        /// <summary>
        /// かんそうを変更する
        /// </summary>
        public static void SetComment(string comment, Action<SetCommentRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<SetCommentRes> action = (SetCommentRes res) =>
            {
                // Filters words in the returned user data before it is stored. The flag pair
                // (false, true) here is the reverse of the (true, false) that SetUserName passes.
                res.userData.ReplaceFilterWords(false, true);

                //ユーザーデータ
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();

                // The whole response is registered, not just userData. The delete before it
                // removes the earlier user rows first.
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            };
            var req = new SetCommentReq
            {
                comment = comment
            };
            // Because action comes first in the combination, the store is rewritten before the
            // caller's callback runs.
            AppMsgPackDataApi.Post<SetCommentReq, SetCommentRes>(SetCommentUrl, req, action + callback, onError);
        }

        /// <summary>
        /// ユーザー名を変更する
        /// </summary>
        public static void SetUserName(string userName, Action<SetUserNameRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            Action<SetUserNameRes> action = (SetUserNameRes res) =>
            {
                // Filtering runs before the deletes and registration, so the stored user data is
                // the filtered copy.
                res.userData.ReplaceFilterWords(true, false);
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();
                // Log rows are cleared as well, because this response also carries a new name
                // change log list.
                AriesSingleton<Rdb>.Instance.DeleteAll<UserNameChangeLogRecord>();
                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);

                // The own-user model is read after the local rows have been replaced and passed to
                // the header's crystal and gold setup. This runs inside the same handler, ahead of
                // the caller's callback.
                var model = AriesSingleton<UserModelRepository>.Instance.GetOwn();
                SingletonMonoBehaviour<HeaderCanvas>.Instance.SetupCrystalAndGold(model);

                // Here the callback is called inside action instead of being combined with +, and
                // only when non-null. This keeps the order: store, then header, then caller.
                if (callback != null)
                {
                    callback(res);
                }
            };
            var req = new SetUserNameReq
            {
                userName = userName
            };
            AppMsgPackDataApi.Post<SetUserNameReq, SetUserNameRes>(SetUserNameUrl, req, action, onError);
        }

        /// <summary>
        /// ユーザー称号を変更する
        /// </summary>
        /// <param name="userTitleMstId"> User title </param>
        /// <param name="callback"> 成功コールバック</param>
        /// <param name="onError"> エラーコールバック </param>
        public static void SetUserTitle(int userTitleMstId, Action<SetUserTitleRes> callback, Action<IEnumerable<TelvonexResError>> onError)
        {
            // Only user rows are replaced, and no word filtering is applied here, unlike
            // SetComment and SetUserName.
            Action<SetUserTitleRes> action = (SetUserTitleRes res) =>
            {
                //ユーザーデータ
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();

                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);
            };
            var req = new SetUserTitleReq
            {
                userTitleMstId = userTitleMstId
            };
            // callback and onError have no defaults. The store update in action runs before the
            // caller's callback.
            AppMsgPackDataApi.Post<SetUserTitleReq, SetUserTitleRes>(SetUserTitleUrl, req, action + callback, onError);
        }

        /// <summary>
        /// リーダーカードを変更する
        /// </summary>
        /// <param name="cardDataId"> Card data </param>
        public static void SetLeaderCard(int cardDataId, Action<SetLeaderCardRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Only UserDataRecord rows are deleted. The changed cards in cardDataList go to
            // RegistrationDataAtLocalDB with the rest of the response, and no card rows are
            // cleared here.
            Action<SetLeaderCardRes> action = (SetLeaderCardRes res) =>
            {
                //ユーザーデータ
                AriesSingleton<Rdb>.Instance.DeleteAll<UserDataRecord>();

                AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res);

            };
            var req = new SetLeaderCardReq
            {
                cardDataId = cardDataId
            };
            // As in the other set methods, the local store is rewritten before callback is
            // invoked. A null callback leaves only action to run.
            AppMsgPackDataApi.Post<SetLeaderCardReq, SetLeaderCardRes>(SetLeaderCardUrl, req, action + callback, onError);
        }

        #endregion
    }
}
