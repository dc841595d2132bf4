/*
 * Wraps the quest HTTP endpoints as static methods. Each one fills a MessagePack request object if
 * the endpoint takes parameters, posts it through AppMsgPackDataApi.Post and passes the decoded
 * response to the caller's callbacks. Several methods first run their own success handler, which
 * clears the matching local database tables with Rdb.Instance.DeleteAll and stores the response
 * with RegistrationDataAtLocalDB. They then chain the caller's onSuccess with +=, so the local
 * cache is already refreshed when the caller reads the response. The result methods also refresh
 * items, characters, user data and effect records, and GetResult waits for a coin refresh before
 * it calls onSuccess. The nested classes marked MsgpackTypemap define the request and response
 * shapes for these endpoints.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Aries.Common;
using Aries.Http;
using Alice.Data.QuestOutBattle;
using Alice.Data.Card;
using Alice.Data.User;
using Alice.Model.QuestOutBattle;
using RenvaNix.Core.Local;
using Alice.Net.Http.Common;
using Alice.Net.Http.Coin;
using Alice.Net.Http.Character;
using Alice.Net.Http.Item;

namespace Alice.Net.Http.QuestOutBattle
{
    /// <summary>
    /// クエスト「外界：バトル」のAPIを扱うクラス
    /// </summary>
    public class QuestOutBattleApi
    {
        /// <summary>
        /// APIのURL
        /// </summary>
        private static readonly string GetStageDataUrl = "/api/quest/get_stage_data";
        /// <summary>
        /// Each path is relative and is passed unchanged as the first argument of
        /// AppMsgPackDataApi.Post by exactly one method below.
        /// </summary>
        private static readonly string GetFriendListUrl = "/api/quest/get_friend_list";
        private static readonly string GetStageRewardUrl = "/api/quest/get_stage_reward";
        private static readonly string GetUnitInfoUrl = "/api/quest/get_unit_info";
        private static readonly string SetUnitInfoUrl = "/api/quest/set_unit_info";
        private static readonly string GetUnitQuestListUrl = "/api/quest/get_unit_quest_list";
        private static readonly string GetResultUrl = "/api/quest/get_result";
        /// <summary>
        /// Posted by CheckQuestStory with a map master ID, and answered with the shared CommonRes
        /// type instead of a class nested here.
        /// </summary>
        private static readonly string CheckQuestStoryUrl = "/api/quest/check_quest_story";
        /// <summary>
        /// Used by UserQuestRetire, which sends no request body.
        /// </summary>
        private static readonly string QuestUserRetireUrl = "/api/quest/user_retire";
        private static readonly string GetAliceMapListUrl = "/api/quest/get_alice_map_list";
        /// <summary>
        /// The path ends in get_alice_area_map rather than a list suffix; GetAliceAreaMapList is
        /// the method that posts to it.
        /// </summary>
        private static readonly string GetAliceAreaMapListUrl = "/api/quest/get_alice_area_map";
        private static readonly string GetAliceStageListUrl = "/api/quest/get_alice_stage_list";
        private static readonly string GetAliceEventAreaListUrl = "/api/quest/get_alice_event_area_list";
        /// <summary>
        /// The constant keeps the spelling IsQuestOpenpUrl; IsQuestOpen is the method that posts to
        /// it.
        /// </summary>
        private static readonly string IsQuestOpenpUrl = "/api/quest/is_quest_open";
        private static readonly string GetAttentionUrl = "/api/quest/get_attention";
        private static readonly string SetStaminaRecoverUrl = "/api/quest/set_stamina_recover";
        private static readonly string CheckQuestEventUrl = "/api/quest/check_quest_event";
        private static readonly string CheckQuestUnitUrl = "/api/quest/check_quest_unit";
        /// <summary>
        /// GetTutorialResult posts here and decodes the reply as GetResultRes, the same shape
        /// GetResult uses.
        /// </summary>
        private static readonly string GetTutorialResultUrl = "/api/quest/get_tutorial_result";

        private static Action<GetStageDataRes> getStageDataCallback;
        private static Action<GetUnitInfoRes> getUnitInfoCallback;
        private static Action<SetUnitInfoRes> setUnitInfoCallback;
        private static Action<GetMapListRes> getMapListCallback;
        private static Action<GetAreaMapListRes> getAreaMapListCallback;
        private static Action<GetAliceStageListRes> getAliceStageListCallback;
        private static Action<GetEventAreaListRes> getEventAreaListCallback;
        private static Action<SetStaminaRecoverRes> setStaminaRecoverCallback;
        private static Action<GetResultRes> getResultCallback;

        /// <summary>
        /// 小クエスト情報取得
        /// </summary>
        public static void GetStageData(int questStageMstId, Action<GetStageDataRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null) {
            // The stage master ID is the only field sent; the server returns the stage, its
            // rewards, campaigns and decks in one response.
            var req = new GetStageDataReq();
            req.questStageMstId = questStageMstId;

            // localDB登録
            Action<GetStageDataRes> callback = (res) => {
                // All six tables are emptied before the response is registered, so rows left from
                // a previously viewed stage cannot mix with the new stage's rows.
                Rdb.Instance.DeleteAll<StageDataRecord>();
                Rdb.Instance.DeleteAll<StageNextRewardRecord>();
                Rdb.Instance.DeleteAll<DropRewardListRecord>();
                // CampaignListRecord is also cleared and refilled by GetAliceStageList, so the
                // campaign rows reflect whichever of the two calls last succeeded.
                Rdb.Instance.DeleteAll<CampaignListRecord>();
                Rdb.Instance.DeleteAll<DeckListRecord>();
                Rdb.Instance.DeleteAll<QuestUnitCardBonusRewardRecord>();
                // The whole response object is registered at once; the arrays inside it correspond
                // to the tables cleared just above.
                Rdb.Instance.RegistrationDataAtLocalDB(res);
            };
            // Combining delegates with += places onSuccess after the local DB handler, and a
            // multicast delegate runs in order of combination, so the caller sees the refreshed
            // tables; if onSuccess is null the combination leaves callback unchanged.
            callback += onSuccess;

            // The two-type-parameter overload serializes req as the body; onError is passed
            // through untouched, so errors skip the table refresh entirely.
            AppMsgPackDataApi.Post<GetStageDataReq, GetStageDataRes>(GetStageDataUrl, req, callback, onError);
        }

        /// <summary>
        /// フレンド情報取得
        /// </summary>
        public static void GetFriendList(Action<GetFriendListRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null) {
            // No request object is built, so the one-type-parameter overload is used, and the
            // friend list is handed straight to onSuccess without being cached locally.
            AppMsgPackDataApi.Post<GetFriendListRes>(GetFriendListUrl, onSuccess, onError);
        }

        /// <summary>
        /// 小クエスト報酬取得
        /// </summary>
        public static void GetStageReward(int questStageMstId, Action<GetStageRewardRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null) {
            // Unlike GetStageData, the reward response is not written to the local DB; callers
            // must read it from the onSuccess argument.
            var req = new GetStageRewardReq();
            req.questStageMstId = questStageMstId;

            AppMsgPackDataApi.Post<GetStageRewardReq, GetStageRewardRes>(GetStageRewardUrl, req, onSuccess, onError);
        }

        /// <summary>
        /// パーティー情報取得
        /// </summary>
        public static void GetUnitInfo(Action<GetUnitInfoRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null) {

            // Runs before the caller's onSuccess. It resets the friend-setting status to
            // NotModify, because the server copy is now the current one, and then mirrors the
            // server's party state into the quest repositories.
            Action<GetUnitInfoRes> callback = (res) => {
                QuestUserStoredDataModelRepository.Instance.SetJoinFriendSettingStatusType(QuestUserStoredDataModel.JoinFriendSettingStatusType.NotModify);
                // The same joinFriendList array feeds both the friend data repository here and the
                // join-friend selection two lines below.
                QuestFriendDataModelRepository.Instance.UpdateByRecordList(res.joinFriendList);
                // The int from the server is cast to QuestJoinStatus with no range check; C# enum
                // casts accept any int, so an unknown value is stored as an undefined enum member.
                UserQuestDataModelRepository.Instance.SetJoinStatus((QuestJoinStatus)res.joinStatus);
                UserQuestDataModelRepository.Instance.SetJoinFriendByJoinFriendRecordList(res.joinFriendList);
            };
            callback += onSuccess;
            // No request body is sent; the server works out the party from the session.
            AppMsgPackDataApi.Post<GetUnitInfoRes>(GetUnitInfoUrl, callback, onError);
        }

        /// <summary>
        /// 参加者情報登録
        /// </summary>
        public static void SetUnitInfo(
            int joinStatus,
            int joinFriend1,
            int joinFriend2,
            int joinFriend3,
            int joinFriend4,
            Action<SetUnitInfoRes> onSuccess = null,
            Action<IEnumerable<TelvonexResError>> onError = null
        ) {
            // After a successful save the server holds the party settings, so the status is reset
            // to NotModify; the reset runs before the caller's onSuccess, which is combined
            // further down.
            Action<SetUnitInfoRes> callback = (res) => {
                QuestUserStoredDataModelRepository.Instance.SetJoinFriendSettingStatusType(QuestUserStoredDataModel.JoinFriendSettingStatusType.NotModify);
            };
            // The four friend slots are sent as separate ints in fixed order; callers fill any
            // slot they do not use with whatever value the server expects, since no checking
            // happens here.
            var req = new SetUnitInfoReq();
            req.joinStatus = joinStatus;
            req.joinFriend1 = joinFriend1;
            req.joinFriend2 = joinFriend2;
            req.joinFriend3 = joinFriend3;
            req.joinFriend4 = joinFriend4;
            // Combining only after the request is filled does not matter for ordering; the DB
            // reset still runs first whenever Post calls the success handler.
            callback += onSuccess;

            AppMsgPackDataApi.Post<SetUnitInfoReq, SetUnitInfoRes>(SetUnitInfoUrl, req, callback, onError);
        }

        /// <summary>
        /// クエストリスト情報取得
        /// </summary>
        public static void GetUnitQuestList(int joinStatus, Action<GetUnitQuestListRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null) {
            // joinStatus selects which unit quest list the server returns. The
            // inPossibleUnitQuestStageList in the reply is not stored here, unlike the
            // inPossibleQuestStageList that GetAliceStageList stores.
            var req = new GetUnitQuestListReq();
            req.joinStatus = joinStatus;

            AppMsgPackDataApi.Post<GetUnitQuestListReq, GetUnitQuestListRes>(GetUnitQuestListUrl, req, onSuccess, onError);
        }

        /// <summary>
        /// クエスト結果取得
        /// </summary>
        public static void GetResult(int questDataId, Action<GetResultRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null) {

            // onSuccess is deliberately not combined with this handler. Instead it is called from
            // the coin refresh's completion callback at the end, so the caller only continues
            // after items, characters, user data, effects and coins have all been updated.
            Action<GetResultRes> callback = (res) => {
                // User data rows are dropped first and re-registered from res.userData further
                // down, so the table briefly holds nothing while items and characters are
                // refreshed in between.
                Rdb.Instance.DeleteAll<UserDataRecord>();
                // ItemApi takes the item list straight from the result and updates the item cache
                // from it.
                ItemApi.UpdateItem(res.itemData);

				// Card rows are cleared before CharacterApi rebuilds the character cache from
				// characterReward.
				Rdb.Instance.DeleteAll<CardDataRecord>();
				CharacterApi.UpdateCharacterDataListCache(res.characterReward);

				// 引き換えが可能になった カード図鑑を取得するAPIを再度叩いて最新の情報を状態
                Rdb.Instance.DeleteAll<Alice.Data.Collection.CollectionDataRecord>();

                // ユーザー情報
                Rdb.Instance.RegistrationDataAtLocalDB(res.userData);

                // LocalDBにデータがないとゲーム画面に行った時強化などをしてしまいリソースチェックに引っかかって落ちてしまうので、コインの所持数をAPIでとってくるように修正
                AriesSingleton<QuestOutBattleEffectModelRepository>.Instance.UpdateRecord(res.effectList);
                // GetCoinFromGameLib is asynchronous with a completion action; because onSuccess
                // is called only inside that action, the explicit null check replaces the null
                // tolerance that += gives in the other methods.
                RenvaNix.Core.Common.SingletonMonoBehaviour<CoinApi>.Instance.GetCoinFromGameLib(() => {
                    if (onSuccess != null) {
                        onSuccess(res);
                    }
                });
            };

            // questDataId names the played quest instance, the same ID CheckQuestUnit sends during
            // battle.
            var req = new GetResultReq();
            req.questDataId = questDataId;

            // Only this handler is passed as the success callback, so onSuccess reaches the caller
            // solely through the coin refresh chain above.
            AppMsgPackDataApi.Post<GetResultReq, GetResultRes>(GetResultUrl, req, callback, onError);
        }

        /// <summary>
        /// ストーリークリアのチェック処理
        /// </summary>
        public static void CheckQuestStory(int questMapMstId, Action<CommonRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null) {
            // The server reply is the generic CommonRes, passed to onSuccess with no local
            // caching.
            var req = new CheckQuestStoryReq();
            req.questMapMstId = questMapMstId;

            AppMsgPackDataApi.Post<CheckQuestStoryReq, CommonRes>(CheckQuestStoryUrl, req, onSuccess, onError);
        }

        /// <summary>
        /// クエストリタイア
        /// </summary>
        public static void UserQuestRetire(Action<UserQuestRetireRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null ) {
            // The parameter is named callback instead of onSuccess, but it is the success handler
            // passed to Post directly; no local state is changed on retire.
            AppMsgPackDataApi.Post<UserQuestRetireRes>(QuestUserRetireUrl, callback, onError);
        }

        /// <summary>
        /// マップ一覧情報取得
        /// </summary>
        public static void GetAliceMapList(Action<GetMapListRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null) {

            // localDB登録
            Action<GetMapListRes> callback = (res) => {
                // The map list table is replaced in full on each successful call, so maps no
                // longer returned by the server disappear from the local DB.
                Rdb.Instance.DeleteAll<MapListRecord>();
                Rdb.Instance.RegistrationDataAtLocalDB(res);
            };
            callback += onSuccess;

            // No request body; the server returns every map for the current user.
            AppMsgPackDataApi.Post<GetMapListRes>(GetAliceMapListUrl, callback, onError);
        }

        /// <summary>
        /// エリアマップ情報取得
        /// </summary>
        public static void GetAliceAreaMapList(int questMapMstId, Action<GetAreaMapListRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null) {
            // questMapMstId picks the map whose area completion data is returned.
            var req = new GetAreaMapListReq();
            req.questMapMstId = questMapMstId;

            // localDB登録
            Action<GetAreaMapListRes> callback = (res) => {
                // Only the two percentage tables are cleared before registering; the three
                // Register calls that follow store each part of the response separately, not the
                // response object as a whole.
                Rdb.Instance.DeleteAll<QuestAreaPercentRecord>();
                Rdb.Instance.DeleteAll<QuestAreaCharacterPercentRecord>();
                Rdb.Instance.RegistrationDataAtLocalDB(res.questAreaPercent);
                Rdb.Instance.RegistrationDataAtLocalDB(res.questAreaCharacterPercent);
                // questMovieData is a single record, not an array, and its table is not part of
                // the DeleteAll calls above.
                Rdb.Instance.RegistrationDataAtLocalDB(res.questMovieData);
            };
            callback += onSuccess;

            // The area data reaches the local DB before onSuccess runs, since the caller's handler
            // is combined after the DB handler.
            AppMsgPackDataApi.Post<GetAreaMapListReq, GetAreaMapListRes>(GetAliceAreaMapListUrl, req, callback, onError);
        }

        /// <summary>
        /// ステージ一覧情報取得
        /// </summary>
        public static void GetAliceStageList(int questAreaMstId, Action<GetAliceStageListRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null) {
            // questAreaMstId selects the area whose stages, missions and campaigns come back.
            var req = new GetAliceStageListReq();
            req.questAreaMstId = questAreaMstId;

            // localDB登録
            Action<GetAliceStageListRes> callback = (res) => {
                // The four tables cleared here match the four arrays in GetAliceStageListRes, so
                // registering the whole response refills each one.
                Rdb.Instance.DeleteAll<StageListRecord>();
                Rdb.Instance.DeleteAll<QuestMissionRecord>();
                // GetStageData clears and refills this campaign table too, so whichever call
                // succeeds later leaves its own campaign rows.
                Rdb.Instance.DeleteAll<CampaignListRecord>();
                // The non-selectable stage list is cached from this response, not from
                // GetUnitQuestList.
                Rdb.Instance.DeleteAll<InPossibleUnitQuestStageRecord>();
                Rdb.Instance.RegistrationDataAtLocalDB(res);
            };
            callback += onSuccess;

            // Scalars such as isHardView and boostCharacterName are only available to the caller
            // through the res argument.
            AppMsgPackDataApi.Post<GetAliceStageListReq, GetAliceStageListRes>(GetAliceStageListUrl, req, callback, onError);
        }

        /// <summary>
        /// イベントエリア一覧情報取得
        /// </summary>
        public static void GetAliceEventAreaList(Action<GetEventAreaListRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null) {

            // localDB登録
            Action<GetEventAreaListRes> callback = (res) => {
                // Same replace-then-register pattern as the map list: the event area table holds
                // only the latest server list.
                Rdb.Instance.DeleteAll<EventAreaListRecord>();
                Rdb.Instance.RegistrationDataAtLocalDB(res);
            };
            callback += onSuccess;

            // No request body is sent; the event areas depend on the current user only.
            AppMsgPackDataApi.Post<GetEventAreaListRes>(GetAliceEventAreaListUrl, callback, onError);
        }

        /// <summary>
        /// クエストオープン確認処理
        /// </summary>
        public static void IsQuestOpen(Action<IsQuestOpenRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null) {
            // The response carries a success flag and message; this method leaves interpreting
            // them to the caller.
            AppMsgPackDataApi.Post<IsQuestOpenRes>(IsQuestOpenpUrl, onSuccess, onError);
        }

        /// <summary>
        /// クエスト注目情報取得処理
        /// </summary>
        public static void GetAttention(Action<GetAttentionRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null) {
            // The attention data goes straight to onSuccess and is not cached locally.
            AppMsgPackDataApi.Post<GetAttentionRes>(GetAttentionUrl, onSuccess, onError);
        }

        /// <summary>
        /// 活力回復
        /// </summary>
        public static void SetStaminaRecover(Action<SetStaminaRecoverRes> onSuccess, Action<IEnumerable<TelvonexResError>> onError = null) {
            // onSuccess has no default here. Recovering stamina changes the user record, so the
            // user data table is replaced before the caller's handler reads it.
            Action<SetStaminaRecoverRes> callback = (res) => {
                // localDB登録
                Rdb.Instance.DeleteAll<UserDataRecord>();
                // Only res.userData is registered, not the whole response, so success and message
                // stay in the res argument.
                Rdb.Instance.RegistrationDataAtLocalDB(res.userData);
            };
            // The caller's handler runs after the user data has been re-registered, because it is
            // combined after the DB handler.
            callback += onSuccess;

            // The recovery request carries no parameters; the server decides the amount.
            AppMsgPackDataApi.Post<SetStaminaRecoverRes>(SetStaminaRecoverUrl, callback, onError);
        }

        /// <summary>
        /// ステージチェック処理
        /// </summary>
        public static void CheckQuestEvent(int questStageMstId, Action<CheckQuestEventRes> onSuccess, Action<IEnumerable<TelvonexResError>> onError = null) {
            // Sends only the stage master ID; the success flag and message in the reply tell the
            // caller whether the stage check passed.
            var req = new CheckQuestEventReq();
            req.questStageMstId = questStageMstId;

            // Nothing is stored locally; onSuccess and onError are handed to Post unchanged.
            AppMsgPackDataApi.Post<CheckQuestEventReq, CheckQuestEventRes>(CheckQuestEventUrl, req, onSuccess, onError);
        }

        /// <summary>
        /// チェック戦闘開始時処理
        /// </summary>
        public static void CheckQuestUnit(int battleNum, int questDataId, Action<CheckQuestUnitRes> onSuccess, Action<IEnumerable<TelvonexResError>> onError = null) {
            // battleNum is the count of battles sent with the quest instance ID, so the server can
            // check the unit at each battle start.
            var req = new CheckQuestUnitReq();
            req.battleNum = battleNum;
            req.questDataId = questDataId;

            // Like CheckQuestEvent, the reply only holds a success flag and message and is not
            // cached.
            AppMsgPackDataApi.Post<CheckQuestUnitReq, CheckQuestUnitRes>(CheckQuestUnitUrl, req, onSuccess, onError);
        }

        /// <summary>
        /// チュートリアルのリザルトAPI実行
        /// </summary>
        public static void GetTutorialResult(int questStageMstId, int characterMstId, Action<GetResultRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null) {

            // Mirrors the GetResult refresh without the coin request, so the caller's handler is
            // combined normally and runs as soon as these updates finish.
            Action<GetResultRes> callback = (res) => {

                // User rows are removed here and re-registered from res.userData after items and
                // characters, the same order as GetResult.
                Rdb.Instance.DeleteAll<UserDataRecord>();
                ItemApi.UpdateItem(res.itemData);
                
                
                // Card rows are cleared before the character cache is rebuilt, so the reward
                // character picked in the tutorial is reflected locally.
                Rdb.Instance.DeleteAll<CardDataRecord>();
                CharacterApi.UpdateCharacterDataListCache(res.characterReward);

				// 引き換えが可能になった カード図鑑を取得するAPIを再度叩いて最新の情報を状態
                Rdb.Instance.DeleteAll<Alice.Data.Collection.CollectionDataRecord>();

                // ユーザー情報
                Rdb.Instance.RegistrationDataAtLocalDB(res.userData);

                // EV消費量取得
                AriesSingleton<QuestOutBattleEffectModelRepository>.Instance.UpdateRecord(res.effectList);
            };
            // Because no coin fetch is chained here, += is enough: onSuccess runs right after the
            // local refresh, or not at all if it is null.
            callback += onSuccess;

            // The tutorial result is keyed by stage and the chosen character rather than by a
            // questDataId as in GetResult.
            var req = new GetTutorialResultReq();
            req.questStageMstId = questStageMstId;
            req.characterMstId = characterMstId;

            // The reply is decoded as GetResultRes, so both result endpoints share one response
            // type and one set of local updates.
            AppMsgPackDataApi.Post<GetTutorialResultReq, GetResultRes>(GetTutorialResultUrl, req, callback, onError);
        }








        /// <summary>
        /// リザルトステータス
        /// </summary>
        public enum QuestResultType : int
        {
            /// <summary>
            /// LOSE
            /// </summary>
             Lose = 0,
             /// <summary>
             /// WIN
             /// </summary>
             Win = 1,
        }

        /// <summary>
        /// 小クエスト情報取得リクエスト
        /// </summary>
        [MsgpackTypemap]
        public class GetStageDataReq : AppReqBase
        {
            /// <summary>
            /// クエスト小ステージ マスタID
            /// </summary>
            public int questStageMstId;
        }

        /// <summary>
        /// 小クエスト情報取得結果
        /// </summary>
        [MsgpackTypemap]
        public class GetStageDataRes : AppResBase
        {
            /// <summary>
            /// ステージ情報
            /// </summary>
            public StageDataRecord stageData;
            /// <summary>
            /// ステージ攻略報酬情報
            /// </summary>
            public StageNextRewardRecord stageNextReward;
            /// <summary>
            /// ドロップ報酬対象一覧情報
            /// </summary>
            public DropRewardListRecord[] dropRewardList;
            /// <summary>
            /// キャンペーン一覧情報
            /// </summary>
            public CampaignListRecord[] campaignList;
            /// <summary>
            /// パテ一覧情報
            /// </summary>
            public DeckListRecord[] deckList;
            /// <summary>
            /// カードボーナス報酬
            /// </summary>
            public QuestUnitCardBonusRewardRecord[] cardBonusRewardList;
            
        }

        /// <summary>
        /// フレンド情報取得結果
        /// </summary>
        [MsgpackTypemap]
        public class GetFriendListRes : AppResBase
        {
            /// <summary>
            /// フレンド情報
            /// </summary>
            public QuestFriendRecord[] friendList;
        }

        /// <summary>
        /// 小クエスト報酬取得リクエスト
        /// </summary>
        [MsgpackTypemap]
        public class GetStageRewardReq : AppReqBase
        {
            /// <summary>
            /// クエスト小ステージ マスタID
            /// </summary>
            public int questStageMstId;
        }

        /// <summary>
        /// 小クエスト報酬取得結果
        /// </summary>
        [MsgpackTypemap]
        public class GetStageRewardRes : AppResBase
        {
            /// <summary>
            /// クエスト小ステージ マスタID
            /// </summary>
            public int questStageMstId;
            /// <summary>
            /// 初回クリアフラグ 0：通常 1以上：二回目以降
            /// </summary>
            public int clearCount;
            /// <summary>
            /// トライステータスフラグ 0：なし　1：あり
            /// </summary>
            public bool completeStatus;
            /// <summary>
            /// 完了報酬情報
            /// </summary>
            public StampRewardRecord[] stampRewardList;
            /// <summary>
            /// 完了報酬情報
            /// </summary>
            public StampNextRewardRecord stampNextReward;
        }

        /// <summary>
        /// パーティー情報取得結果
        /// </summary>
        [MsgpackTypemap]
        public class GetUnitInfoRes : AppResBase
        {
            /// <summary>
            /// パーティー参加状態
            /// </summary>
            public int joinStatus;
            /// <summary>
            /// 選択済みフレンド情報
            /// </summary>
            public QuestFriendRecord[] joinFriendList;
        }

        /// <summary>
        /// パーティー情報登録リクエスト
        /// </summary>
        [MsgpackTypemap]
        public class SetUnitInfoReq : AppReqBase
        {
            /// <summary>
            /// パーティー参加状態
            /// </summary>
            public int joinStatus;
            /// <summary>
            /// 参加フレンド1
            /// </summary>
            public int joinFriend1;
            /// <summary>
            /// 参加フレンド2
            /// </summary>
            public int joinFriend2;
            /// <summary>
            /// 参加フレンド3
            /// </summary>
            public int joinFriend3;
            /// <summary>
            /// 参加フレンド4
            /// </summary>
            public int joinFriend4;
        }

        /// <summary>
        /// パーティー情報登録結果
        /// </summary>
        [MsgpackTypemap]
        public class SetUnitInfoRes : AppResBase
        {
            /// <summary>
            /// 成功結果
            /// </summary>
            public bool isSuccess;

        }

        /// <summary>
        /// クエストリスト一覧取得リクエスト
        /// </summary>
        [MsgpackTypemap]
        public class GetUnitQuestListReq : AppReqBase
        {
            /// <summary>
            /// パーティー参加状態
            /// </summary>
            public int joinStatus;
        }

        /// <summary>
        /// クエストリスト一覧取得結果
        /// </summary>
        [MsgpackTypemap]
        public class GetUnitQuestListRes : AppResBase
        {
            /// <summary>
            /// クエスト小ステージマスタリスト
            /// </summary>
            public UnitQuestStageListRecord[] unitQuestStageList;
            /// <summary>
            /// 選択可能なクエスト小ステージマスタリスト
            /// </summary>
            public InPossibleUnitQuestStageRecord[] inPossibleUnitQuestStageList;
            /// <summary>
            /// クエストに参加可能な必要職種構成情報
            /// </summary>
            public JobRoleTypeNumRecord[] jobRoleTypeNum;
        }








        /// <summary>
        /// クエスト結果取得リクエスト
        /// </summary>
        [MsgpackTypemap]
        public class GetResultReq : AppReqBase
        {
            /// <summary>
            /// クエストデータID
            /// </summary>
            public int questDataId;
        }

        /// <summary>
        /// クエスト結果取得結果
        /// </summary>
        [MsgpackTypemap]
        public class GetResultRes : AppResBase
        {
            /// <summary>
            /// リザルト情報
            /// </summary>
            public QuestResultDataRecord resultData;

            /// <summary>
            /// フレンド関係ステータス
            /// </summary>
            public RelationshipConfig relationshipInfo;
            /// <summary>
            /// デフォルト報酬
            /// </summary>
            public DefaultRewardRecord defaultReward;

            /// <summary>
            /// 敵撃破報酬情報
            /// </summary>
            public EnemyRewardRecord[] enemyReward;


            /// <summary>
            /// ターン報酬情報
            /// </summary>
            public StageRoundRewardRecord[] stageRoundReward;

            /// <summary>
            /// クリア報酬情報
            /// </summary>
            public StageRewardRecord[] stageReward;

            /// <summary>
            /// しろうとフレンド ボーナス報酬
            /// </summary>
            public StageJoinRewardRecord[] stageJoinReward;

            /// <summary>
            /// ミッション報酬情報
            /// </summary>
            public QuestMissionRewardRecord[] questMissionReward;

            /// <summary>
            /// 現在のミッション進行報酬
            /// </summary>
            public QuestMissionRecord[] questMissionList;

            /// <summary>
            /// 現在のミッション完了報酬
            /// </summary>
            public QuestMissionCompleteRewardRecord[] questMissionCompleteReward;

            /// <summary>
            /// カードベーナスリスト
            /// </summary>
            public QuestCardBonusRewardRecord[] cardBonusReward;

            /// <summary>
            /// フレンドデータリスト
            /// </summary>
            public QuestFriendRecord[] friendRelationshipDataRecordList;

            /// <summary>
            /// ユーザーデータ
            /// </summary>
            public UserDataRecord userData;

            /// <summary>
            /// 1stEV分消費量
            /// </summary>
            public QuestOutBattleEffectRecord effectList;


            /// <summary>
            ///  ランクアップ報酬データ
            /// </summary>
            public QuestRankupResultDataRecord rankupResultData;

            /// <summary>
            /// アイテム情報リスト
            /// </summary>
            public Alice.Data.Item.ItemDataRecord[] itemData;

            /// <summary>
            /// キャラクター情報
            /// </summary>
            public Alice.Data.Character.CharacterDataRecord[] characterReward;

        }

        /// <summary>
        /// ストーリークリアのチェック処理 リクエスト
        /// </summary>
        [MsgpackTypemap]
        public class CheckQuestStoryReq : AppReqBase
        {
            /// <summary>
            /// クエストマップマスタID
            /// </summary>
            public int questMapMstId;
        }

        /// <summary>
        /// クエストリタイア結果
        /// </summary>
        [MsgpackTypemap]
        public class UserQuestRetireRes : AppResBase
        {
            /// <summary>
            /// 成功結果
            /// </summary>
            public bool success;
        }

        /// <summary>
        /// マップ一覧取得結果
        /// </summary>
        [MsgpackTypemap]
        public class GetMapListRes : AppResBase
        {
            /// <summary>
            /// マップ一覧情報
            /// </summary>
            public MapListRecord[] mapList;
        }

        /// <summary>
        /// エリアマップ情報取得リクエスト
        /// </summary>
        [MsgpackTypemap]
        public class GetAreaMapListReq : AppReqBase
        {
            /// <summary>
            /// クエストマップマスタID
            /// </summary>
            public int questMapMstId;
        }
        /// <summary>
        /// エリアマップ情報取得結果
        /// </summary>
        [MsgpackTypemap]
        public class GetAreaMapListRes : AppResBase
        {
            /// <summary>
            /// クエストマップマスタID
            /// </summary>
            public int questMapMstId;
            /// <summary>
            /// ハードビューフラグ
            /// </summary>
            public bool isHardView;
            /// <summary>
            /// 強制解放フラグ
            /// </summary>
            public bool enableForceAreaRelease;
            /// <summary>
            /// エリア一覧情報
            /// </summary>
            public QuestAreaPercentRecord[] questAreaPercent;
            /// <summary>
            /// エリアごと必要キャラクター情報
            /// </summary>
            public QuestAreaCharacterPercentRecord[] questAreaCharacterPercent;
            /// <summary>
            /// クエストマップの再生動画情報
            /// </summary>
            public QuestAreaMovieDataRecord questMovieData;
        }

        /// <summary>
        /// ステージ一覧情報取得リクエスト
        /// </summary>
        [MsgpackTypemap]
        public class GetAliceStageListReq : AppReqBase
        {
            /// <summary>
            /// クエスト中ステージ マスタID
            /// </summary>
            public int questAreaMstId;
        }
        /// <summary>
        /// ステージ一覧情報取得結果
        /// </summary>
        [MsgpackTypemap]
        public class GetAliceStageListRes : AppResBase
        {
            /// <summary>
            /// クエスト中ステージ マスタID
            /// </summary>
            public int questAreaMstId;

            /// <summary>
            /// 特殊能力対応キャラクターID
            /// </summary>
            public int specialCharacterAbilityMstId;
            /// <summary>
            /// ステージ一覧情報
            /// </summary>
            public StageListRecord[] stageList;
            /// <summary>
            /// ミッション一覧情報
            /// </summary>
            public QuestMissionRecord[] questMissionList;
            /// <summary>
            /// キャンペーン一覧情報
            /// </summary>
            public CampaignListRecord[] campaignList;
            /// <summary>
            /// クエスト非対応リスト
            /// </summary>
            public InPossibleUnitQuestStageRecord[] inPossibleQuestStageList;
            /// <summary>
            /// ハードビューフラグ
            /// </summary>
            public bool isHardView;
            /// <summary>
            /// ブーストキャラクター名
            /// </summary>
            public string boostCharacterName;

        }

        /// <summary>
        /// イベントエリア一覧情報取得結果
        /// </summary>
        [MsgpackTypemap]
        public class GetEventAreaListRes : AppResBase
        {
            /// <summary>
            /// イベントエリア一覧情報
            /// </summary>
            public EventAreaListRecord[] eventAreaList;
        }

        /// <summary>
        /// クエストオープン確認
        /// </summary>
        [MsgpackTypemap]
        public class IsQuestOpenRes : AppResBase
        {
            /// <summary>
            /// エラー有無
            /// </summary>
             public bool success;

             /// <summary>
             /// エラーメッセージ
             /// </summary>
             public string message;
        }

        /// <summary>
        /// クエストの注目情報の返却結果
        /// </summary>
        [MsgpackTypemap]
        public class GetAttentionRes : AppResBase
        {
            /// <summary>
            /// 注目情報データ
            /// </summary>
            public QuestAttentionDataRecord attentionData;
        }

        /// <summary>
        /// スタミナ回復結果
        /// </summary>
        [MsgpackTypemap]
        public class SetStaminaRecoverRes : AppResBase
        {
            /// <summary>
            /// エラー有無
            /// </summary>
            public bool success;
            /// <summary>
            /// エラーメッセージ
            /// </summary>
            public string message;
            /// <summary>
            /// ユーザデータ
            /// </summary>
            public UserDataRecord userData;
        }

        /// <summary>
        /// ステージチェック処理 リクエスト
        /// </summary>
        [MsgpackTypemap]
        public class CheckQuestEventReq : AppReqBase
        {
            /// <summary>
            /// クエスト小ステージ マスタID
            /// </summary>
            public int questStageMstId;
        }

        /// <summary>
        /// ステージチェック処理 結果
        /// </summary>
        [MsgpackTypemap]
        public class CheckQuestEventRes : AppResBase
        {
            /// <summary>
            /// 成功結果
            /// </summary>
            public bool success;
            /// <summary>
            /// エラー返却用メッセージ
            /// </summary>
            public string message;
        }



        /// <summary>
        /// チェック戦闘開始時処理 リクエスト
        /// </summary>
        [MsgpackTypemap]
        public class CheckQuestUnitReq : AppReqBase
        {
            /// <summary>
            /// 戦闘回数
            /// </summary>
            public int battleNum;
            /// <summary>
            /// クエストデータID
            /// </summary>
            public int questDataId;
        }

        /// <summary>
        /// チェック戦闘開始時処理 結果
        /// </summary>
        [MsgpackTypemap]
        public class CheckQuestUnitRes : AppResBase
        {
            /// <summary>
            /// 成功結果
            /// </summary>
            public bool success;
            /// <summary>
            /// エラー返却用メッセージ
            /// </summary>
            public string message;
        }







        /// <summary>
        /// チュートリアルのリザルトAPI実行リクエスト
        /// </summary>
        [MsgpackTypemap]
        public class GetTutorialResultReq : AppReqBase
        {
            /// <summary>
            /// クエスト小ステージ マスタID
            /// </summary>
            public int questStageMstId;
            /// <summary>
            /// チュートリアルでリザルト画面で選択したキャラクターID
            /// </summary>
            public int characterMstId;
        }




    }
}
